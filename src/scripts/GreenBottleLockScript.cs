/*
 * A clickable green bottle lock that can be bought for 1920 coins when unlocks are enabled. A
 * click releases the lock to physics and reports an achievement, and the callback deducts the
 * coins, marks the bottle unlocked, saves and drops 50 coins one at a time. Update freezes the
 * falling lock again once it is below y -5, but only after the unlock flag is set and five seconds
 * have passed since Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GreenBottleLockScript : MonoBehaviour
{
    Rigidbody rb;
    public float startTime;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Freezing the body below y -5 stops it from falling any further. The five-second check
        // counts from Start, not from the click.
        if (!rb.isKinematic && GlobalScript.greenbottleLocked == 1 && (Time.time - startTime) > 5)
        {
            if (rb.position.y < -5f)
            {
                rb.isKinematic = true;
            }
        }
    }

    private void OnMouseDown()
    {
        if (GlobalScript.unlocksEnabled)
        {
            // A kinematic body means the lock is still in place. After one click releases it,
            // further clicks fall through, so the price is charged once per release.
            if (rb.isKinematic)
            {
                //flipcoins
                if (GlobalScript.flipCoins < 1920)
                {
                    GlobalScript.showInsuffFunds();
                    return;
                }
                rb.isKinematic = false;
                // The callback ignores the success flag, so the coins are deducted and the unlock
                // is saved whether or not the report succeeded.
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_GREENBOTTLE", 100.0, (bool success) => {
                    unlockSuccess();
                });
                return;
            }
        }
    }

    void unlockSuccess()
    {
        GlobalScript.flipCoins -= 1920;
        GlobalScript.greenbottleLocked = 1;
        GlobalScript.givingCoins = true;
        GlobalScript.saveAllToCloud();
        StartCoroutine("dropCoin");
    }

    IEnumerator dropCoin()
    {
        GlobalScript.givingCoins = true;
        // Fifty coins at 0.05 s intervals take about 2.5 s, and givingCoins stays true for the
        // whole drop.
        for (int c = 1; c <= 50; c++)
        {
            yield return new WaitForSeconds(0.05f);
            GlobalScript.DropCoin();
        }
        GlobalScript.givingCoins = false;
    }
}
