using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;





public class IAPPurchases : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Used both as the store identifiers when products are registered and for the ordinal match in
    /// ProcessPurchase, so each value must equal the id configured in the store.
    /// </summary>
    public static string coins1000 = "coins1000";
    public static string coins3000 = "coins3000";
    public static string coins10000 = "coins10000";
    public static string coins30000 = "coins30000";
    public static string noads = "noads";

    /// <summary>
    /// Static so the store references outlive this component. A later instance then finds them set
    /// in Start and skips re-initializing.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;



    /// <summary>
    /// Set in Awake and read by the static Buy methods, so one of these components must have woken
    /// before any purchase is requested, or those calls throw.
    /// </summary>
    private static IAPPurchases Instance { set; get; }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Initialization is asynchronous. IsInitialized turns true only once OnInitialized has stored
    /// both references, so purchases attempted before then take the not-initialized branch.
    /// </summary>
    public void InitializePurchasing()
    {
        Debug.Log("FLIPIT - InitializePurchasing starting");
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }
        else
        {
            Debug.Log("FLIPIT - InitializePurchasing not initialized, attempting to ");
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        Debug.Log("FLIPIT - InitializePurchasing - after config builder");
        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.

        /*basegame purchase*/
        builder.AddProduct(coins1000, ProductType.Consumable);
        builder.AddProduct(coins3000, ProductType.Consumable);
        builder.AddProduct(coins10000, ProductType.Consumable);
        builder.AddProduct(coins30000, ProductType.Consumable);
        // Non-consumable, so the store keeps ownership and it can be restored. The coin packs are
        // consumed and never come back on restore.
        builder.AddProduct(noads, ProductType.NonConsumable);
        Debug.Log("FLIPIT - InitializePurchasing - init all 5");
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
        Debug.Log("FLIPIT - InitializePurchasing - done");

    }

    bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    //BASE GAME
    public static void Buy1000Coins()
    {

        BuyProductID(coins1000);
    }
    public static void Buy3000Coins()
    {

        BuyProductID(coins3000);
    }
    public static void Buy10000Coins()
    {

        BuyProductID(coins10000);
    }
    public static void Buy30000Coins()
    {

        BuyProductID(coins30000);
    }
    public static void BuyNoAds()
    {

        BuyProductID(noads);
    }



    static void BuyProductID(string productId)
    {
        Debug.Log("FLIPIT - starting buyproductID");
        // If Purchasing has been initialized ...
        if (Instance.IsInitialized())
        {
            Debug.Log("FLIPIT - buyproductID initialized");
            // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("FLIPIT - Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // No store callback will follow here, so the loading state must be cleared now or
                // the UI stays blocked.
                Instance.clearLoading();
                // ... report the product look-up failure situation  
                Debug.Log("FLIPIT - BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // Same reason as above: without initialization nothing will call back to clear
            // loading.
            Instance.clearLoading();
            // ... report the fact Purchasing has not succeeded initializing yet.
            Debug.Log("FLIPIT - BuyProductID FAIL. Not initialized.");
        }
    }
    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring.
            Debug.Log("FLIPIT - RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // Only Apple platforms need an explicit restore. Restored items arrive through
            // ProcessPurchase, not through the callback below.
            Debug.Log("FLIPIT - RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("FLIPIT - RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("FLIPIT - RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("FLIPIT - OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// The references stay null after this, so later purchase and restore calls report not
    /// initialized.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason.
        Debug.Log("FLIPIT - OnInitializeFailed InitializationFailureReason:" + error);
    }

    //checks for completed purchases
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // if coin purchase, reward the coins; the coin drop is handled in a different method because of Coroutine
        if (String.Equals(args.purchasedProduct.definition.id, coins1000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GlobalScript.rewardCoins(1000);

        }
        else if (String.Equals(args.purchasedProduct.definition.id, coins3000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GlobalScript.rewardCoins(3000);
            GlobalScript.purchaseSuccess = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, coins10000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GlobalScript.rewardCoins(10000);
            GlobalScript.purchaseSuccess = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, coins30000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GlobalScript.rewardCoins(30000);
            GlobalScript.purchaseSuccess = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, noads, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // The flag is saved at once so it outlasts the session. On Apple platforms a restore
            // replays this branch through ProcessPurchase.
            GlobalScript.noAds = 1;
            GlobalScript.purchaseSuccess = true;
            GlobalScript.saveStatus();

            // A progress of 100.0 completes the achievement. The callback runs whether or not the
            // report succeeded.
            Social.ReportProgress("ACHIEVEMENT_NO_ADS_ID", 100.0, (bool success) =>
            {
                noAdsSuccess();
            });




            if (GlobalScript.noAds == 1)
            {
                GlobalScript.AdStatus.transform.rotation = Quaternion.identity;
            }

        }
        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }


        // Runs after every branch, including an unrecognized product, so the loading state is
        // cleared whatever was bought.
        clearLoading();

        // Returning Complete tells the store this purchase is finished and will not be delivered
        // again at next launch, so every reward must already be applied and saved above this
        // point.
        Debug.Log(" - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - transaction finished - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ");
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch.
        return PurchaseProcessingResult.Complete;


    }

    public void noAdsSuccess()
    {

    }

    // Notification that the product has failed to process normally, and shouldn't be expected to come through later.

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Or ... product could not be purchased.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        clearLoading();
        // GameObject.Find ignores inactive objects, so the error panel is shown before the lookup.
        // That lets the lookup succeed when the message text sits under it.
        GlobalScript.IAPError.gameObject.SetActive(true);
        // Needs an active object named IAPMessage with a Text component. Otherwise Find or
        // GetComponent yields null and the next line throws.
        Text txt = GameObject.Find("IAPMessage").GetComponent<Text>();
        txt.text = string.Format("Unable to Purchase '{0}'. Reason: {1}", product.definition.storeSpecificId, failureReason);
        Debug.Log(" - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - transaction finished - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ");
    }

    /// <summary>
    /// Shared end point for every purchase attempt, successful, failed or rejected before reaching
    /// the store.
    /// </summary>
    public void clearLoading()
    {
        GlobalScript.loading = false;
        GlobalScript.purchasing = false;
        GlobalScript.hideAllLoadingFrames();

    }
}
