/*
 * A clickable lock shared by three objects and told apart by GameObject name: markerLock,
 * discusLock and dumptruckLock, priced at 3400, 3800 and 4000 coins. When unlocks are enabled, a
 * click on a lock that is still kinematic checks the funds (skipped in the editor), releases the
 * lock to physics and reports an achievement. The achievement callback deducts the price, sets
 * that item's unlocked flag, drops 50 coins and saves. Update freezes a lock again below y -5, but
 * only once cylinderLocked is 1 and five seconds have passed since Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LockScript : MonoBehaviour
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
        if (!rb.isKinematic && GlobalScript.cylinderLocked == 1 && (Time.time - startTime) > 5)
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
            if (rb.isKinematic)
            {
                Debug.Log(GlobalScript.isEditor);
                // Any other object name matches no case, so the click does nothing.
                switch (this.name)
                {
                    case "markerLock":
                        // In the editor the funds check is skipped, so the later deduction can
                        // take flipCoins below zero. For example, 1000 coins minus 3400 leaves
                        // -2400.
                        if (GlobalScript.flipCoins < 3400 && !GlobalScript.isEditor)
                        {
                            GlobalScript.showInsuffFunds();
                            return;
                        }
                        rb.isKinematic = false;
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_MARKER", 100.0, (bool success) => {
                            unlockSuccess();
                        });
                        break;
                    case "discusLock":
                        if (GlobalScript.flipCoins < 3800 && !GlobalScript.isEditor)
                        {
                            GlobalScript.showInsuffFunds();
                            return;
                        }
                        rb.isKinematic = false;
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_DISCUS_DUMPTRUCK", 100.0, (bool success) => {
                            unlockSuccess();
                        });
                        break;
                    case "dumptruckLock":
                        if (GlobalScript.flipCoins < 4000 && !GlobalScript.isEditor)
                        {
                            GlobalScript.showInsuffFunds();
                            return;
                        }
                        rb.isKinematic = false;
                        // The discus and dumptruck locks report the same achievement ID.
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_DISCUS_DUMPTRUCK", 100.0, (bool success) => {
                            unlockSuccess();
                        });
                        break;
                }
            }
        }
    }

    void unlockSuccess()
    {
        // This switch chooses the price and the flag by the same names as the switch in
        // OnMouseDown. The prices in the two switches must stay equal.
        switch (this.name)
        {
            case "markerLock":
                StartCoroutine(dropCoin(50));
                GlobalScript.flipCoins -= 3400;
                GlobalScript.markerLocked = 1;
                break;
            case "discusLock":
                StartCoroutine(dropCoin(50));
                GlobalScript.flipCoins -= 3800;
                GlobalScript.discusLocked = 1;
                break;
            case "dumptruckLock":
                StartCoroutine(dropCoin(50));
                GlobalScript.flipCoins -= 4000;
                GlobalScript.dumptruckLocked = 1;
                break;
        }
        // StartCoroutine runs dropCoin up to its first yield, so givingCoins is already true at
        // this point. This line sets it again before the save.
        GlobalScript.givingCoins = true;
        GlobalScript.saveAllToCloud();
    }

    IEnumerator dropCoin(int coins)
    {
        GlobalScript.givingCoins = true;
        // Fifty coins at 0.01 s intervals take about half a second, but each wait lasts at least
        // one frame, so the drop is slower at low frame rates.
        for (int c = 1; c <= coins; c++)
        {
            yield return new WaitForSeconds(0.01f);
            GlobalScript.DropCoin();
        }
        GlobalScript.givingCoins = false;
    }
}
