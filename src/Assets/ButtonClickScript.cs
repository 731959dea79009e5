/*
 * Handles the shop screen's buttons. The return button loads scene 1. The two ad buttons show a
 * Unity Ads placement and pay coins through GlobalScript when the result callback arrives. The
 * purchase buttons clear GlobalScript.purchaseSuccess before calling IAPPurchases. Coin rewards
 * are paired with the dropCoinIAP coroutine, which spawns coins while GlobalScript.givingCoins is
 * true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ButtonClickScript : MonoBehaviour
{
    /// <summary>
    /// Set by ad15sec or ad30sec just before Advertisement.Show and read later in
    /// HandleAdCoinResult, so the callback pays whichever amount the most recently started ad set.
    /// </summary>
    private int rewardAmount;
    private Button IAPError;

    // Use this for initialization
    void Start()
    {
        Debug.Log("FLIPIT - ButtonClick Start");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void backToMain()
    {
        Debug.Log("BACKTOMENU CLICKED");
        GlobalScript.LoadScene(1);
    }

    public void ad15sec()
    {

        Debug.Log("AD15FOR200COINS CLICKED");
        // When no ad is ready the click does nothing and rewardAmount keeps its previous value.
        if (Advertisement.IsReady())
        {
            rewardAmount = 20;
            Advertisement.Show("video", new ShowOptions
            {
                resultCallback = HandleAdCoinResult
            });

        }
    }
    public void ad30sec()
    {
        Debug.Log("AD30FOR500COINS CLICKED");
        if (Advertisement.IsReady())
        {
            rewardAmount = 100;
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = HandleAdCoinResult
            });
        }
    }
    /// <summary>
    /// Finished pays rewardAmount in full. Skipped pays only when rewardAmount is 20 (the "video"
    /// placement from ad15sec), so skipping the 100-coin "rewardedVideo" pays nothing. Failed only
    /// logs.
    /// </summary>
    private void HandleAdCoinResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // The coroutine is started by its string name, so renaming dropCoinIAP breaks this
                // call without any compile error.
                StartCoroutine("dropCoinIAP");

                GlobalScript.rewardCoins(rewardAmount);
                break;
            case ShowResult.Skipped:

                if (rewardAmount == 20)
                {
                    StartCoroutine("dropCoinIAP");

                    GlobalScript.rewardCoins(rewardAmount);
                }
                else
                {
                    Debug.Log("ad skipped");
                }
                break;
            case ShowResult.Failed:
                Debug.Log("ad failed to load");
                break;
        }
    }

    public void buy1000coins()
    {
        GlobalScript.purchaseSuccess = false;
        GlobalScript.loading = true;
        GlobalScript.purchasing = true;
        Debug.Log("setting GlobalScript.loading = true;");
        IAPPurchases.Buy1000Coins();
        Debug.Log("setting GlobalScript.loading = false;");
    }
    public void buy3000coins()
    {
        GlobalScript.purchaseSuccess = false;
        IAPPurchases.Buy3000Coins();
        // Coins drop only if purchaseSuccess is already true when the purchase call returns; the
        // flag is then cleared again, so the next purchase starts from false.
        if (GlobalScript.purchaseSuccess)
        {
            StartCoroutine("dropCoinIAP");
        }
        GlobalScript.purchaseSuccess = false;
    }
    public void buy10000coins()
    {
        GlobalScript.purchaseSuccess = false;
        IAPPurchases.Buy10000Coins();
        if (GlobalScript.purchaseSuccess)
        {
            StartCoroutine("dropCoinIAP");
        }
        GlobalScript.purchaseSuccess = false;
    }
    public void buy30000coins()
    {
        GlobalScript.purchaseSuccess = false;
        IAPPurchases.Buy30000Coins();
        if (GlobalScript.purchaseSuccess)
        {
            StartCoroutine("dropCoinIAP");
        }
        GlobalScript.purchaseSuccess = false;
    }
    public void buyNoAds()
    {
        GlobalScript.purchaseSuccess = false;
        IAPPurchases.BuyNoAds();
        if (GlobalScript.purchaseSuccess)
        {

        }
        GlobalScript.purchaseSuccess = false;
    }

    /// <summary>
    /// Spawns 50 coins, one after each 0.01 s wait, so the shower lasts at least 0.5 s; givingCoins
    /// stays true for that whole span.
    /// </summary>
    private IEnumerator dropCoinIAP()
    {
        GlobalScript.givingCoins = true;
        for (int c = 1; c <= 50; c++)
        {
            yield return new WaitForSeconds(.01f);
            GlobalScript.SpawnCoinIAP();
        }
        GlobalScript.givingCoins = false;
    }

}
