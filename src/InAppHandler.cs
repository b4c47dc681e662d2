/*
 * Runs in-app purchases through Google Play billing: a component that lives across scenes listens
 * to the billing manager's events while enabled, and static methods start purchases or inventory
 * queries by product ID. Once billing is reported supported, the gold and cash IDs are queried,
 * and the result stores each product's price in Constants.InApp_PriceList. It also marks ads off
 * for an owned ad-removal product and sends every other owned purchase to server verification. A
 * newly bought product takes the same server path, and only a Success response reaches
 * updateDataOnInAppSuccess, which consumes the product and credits the amount at the matching
 * index. Callers hear about results through the static events, and the ones raised here start as
 * empty delegates so they can be invoked without a null check.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppHandler : MonoBehaviour
{

    /// <summary>
    /// The ad-removal product is only checked against purchase IDs and is not consumed in this
    /// class, so once bought it stays in the inventory that later queries return.
    /// </summary>
    public const string InAppID_AdRemoval = "tsb.noads";

    public static bool ShouldQueryInventory = false;
    /// <summary>
    /// Index-aligned with GoldQuantities: the ID at index i credits GoldQuantities[i], so
    /// "swsgems3" at index 2 credits 80. Both arrays need the same length, or the loop in
    /// updateDataOnInAppSuccess reads past the end of the quantity array.
    /// </summary>
    public static string[] InAppIDsGold = new string[]
                                                       {
                                                               "swsgems1",
                                                               "swsgems2",
                                                               "swsgems3",
                                                               "swsgems4",
                                                               "swsgems5",
                                                               "swsgems6",
                                                               "swsgems7",
                                                               "swsgems8"
                                                        };

    /// <summary>
    /// Index-aligned with CashQuantities in the same way, so "swsgold1" credits 2070 and "swsgold8"
    /// credits 138000.
    /// </summary>
    public static string[] InAppIDsCash = new string[]
                                                       {
                                                               "swsgold1",
                                                               "swsgold2",
                                                               "swsgold3",
                                                               "swsgold4",
                                                               "swsgold5",
                                                               "swsgold6",
                                                               "swsgold7",
                                                               "swsgold8"
                                                        };

    public static int[] GoldQuantities = new int[]{15, 40, 80, 160, 250, 450, 700, 1000};
    public static int[] CashQuantities = new int[]{2070, 5520, 11040, 22080, 34500, 62100, 96600, 138000};

    public static event System.Action<bool> AdStatusRecieved = delegate { };
    public static event System.Action<int> CashPurchased = delegate { };
    public static event System.Action ContinuePurchased;
    public static event System.Action AirstrikePurchased;
    /// <summary>
    /// InAppCanceled and InAppCompleted are reset to an empty delegate right after they are raised.
    /// Anything subscribed for one purchase therefore hears only that purchase's outcome.
    /// </summary>
    public static event System.Action InAppCanceled = delegate { };
    public static event System.Action InAppCompleted = delegate { };

    /// <summary>
    /// Set by an owned or verified ad-removal product. Once true, a failed inventory query no
    /// longer reports ads as enabled.
    /// </summary>
    public static bool areAdsDisabled = false;

    bool doneInit;
    bool shownOnce;

    void Start()
    {
        // Keeps this component, and with it the billing subscriptions made in OnEnable, alive
        // across scene loads.
        DontDestroyOnLoad(this);
        initialize();
    }

    /// <summary>
    /// Static so that this Start and InAppScreenHandler.Start can both call initialize while
    /// GoogleIAB.init runs only once per process.
    /// </summary>
    static bool initialized = false;

    public static void initialize()
    {
        if (initialized == false)
        {
            var key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
            GoogleIAB.init(key);
            initialized = true;
        }
    }

    private void OnEnable()
    {
        // Listen to all events for illustration purposes
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void AdStatus(bool status)
    {
        print("Ad Status = " + status.ToString());
    }

    private void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void OnDestroy()
    {}

    void itemDataRequestFailedEvent()
    {}

    void purchaseUpdatesRequestFailedEvent()
    {}

    void onSdkAvailableEvent(bool isTestMode)
    {}

    void onGetUserIdResponseEvent(string userId)
    {}

    //For Android
    void billingSupportedEvent()
    {
        ShouldQueryInventory = true;
        // Builds a 16-entry list: gold IDs at 0–7 and cash IDs at 8–15.
        string[] packageids = new string[InAppIDsGold.Length + InAppIDsCash.Length];
        InAppIDsGold.CopyTo(packageids, 0);
        InAppIDsCash.CopyTo(packageids, InAppIDsGold.Length);
        GoogleIAB.queryInventory(packageids);
    }

    void billingNotSupportedEvent(string error)
    {}

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        for (int i = 0; i < skus.Count; i++)
        {
            // Prices are keyed by the product ID each SKU reports.
            Constants.InApp_PriceList[skus[i].productId] = skus[i].price;
        }

        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        for (int i = 0; i < purchases.Count; i++)
        {
            GooglePurchase pur = purchases[i];
            // An owned ad-removal product is not sent for verification again; it only switches ads
            // off.
            if (pur.productId.Equals(InAppID_AdRemoval))
            {
                AdStatusRecieved(true);
                areAdsDisabled = true;
            } else
            {
                // Any other owned item is verified by the server, and success credits and consumes
                // it. A pack left unconsumed is therefore credited the next time the inventory is
                // queried.
                verifyReceiptForAndroid(pur.originalJson, pur.signature);
            }
        }
    }

    void queryInventoryFailedEvent(string error)
    {
        if (!areAdsDisabled)
        {
            AdStatusRecieved(false);
        }
    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        verifyReceiptForAndroid(purchaseData, signature);
    }

    public void verifyReceiptForAndroid(string purchaseData, string signature)
    {
        // The callback's sku, taken from the server response, decides what gets credited.
        ServerCallHandler.VerifyInappPurchase(this, purchaseData, signature,
                                              delegate(ServerConstants.ResponceStatusCodes code, string msg, string sku)
                                              {
            switch (code)
            {
                case ServerConstants.ResponceStatusCodes.Success:
                    ServerCallHandler.PrintMessageInLog("Verification Success: " + msg);
                    updateDataOnInAppSuccess(sku, purchaseData, signature);
                    break;

                // Every non-Success code is only logged: nothing is credited and the product stays
                // unconsumed.
                default:
                    ServerCallHandler.PrintMessageInLog("Verification Failed: " + msg);
                    break;
            }
        });
    }

    void updateDataOnInAppSuccess(string purchase, string reciept, string signature)
    {
        // Raised and then replaced with an empty delegate, so each listener fires once.
        InAppCompleted();
        InAppCompleted = delegate { };

        if (purchase.Equals(InAppID_AdRemoval))
        {
            AdStatusRecieved(true);
            areAdsDisabled = true;
        }

        // A matching ID is consumed so it can be bought again, credited with the quantity at its
        // index and reported through CashPurchased. For example, "swsgold4" adds 22080 cash and
        // raises CashPurchased(22080).
        for (int i = 0; i < InAppIDsGold.Length; i++)
        {
            if (purchase.Equals(InAppIDsGold[i]))
            {
                GoogleIAB.consumeProduct(InAppIDsGold[i]);
                ServerPreference.AddGold(GoldQuantities[i]);
                CashPurchased(GoldQuantities[i]);
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(GoldQuantities[i], "Gold", "" + InAppIDsGold[i], reciept, signature);
            }
        }
        for (int i = 0; i < InAppIDsCash.Length; i++)
        {
            if (purchase.Equals(InAppIDsCash[i]))
            {
                GoogleIAB.consumeProduct(InAppIDsCash[i]);
                ServerPreference.AddCash(CashQuantities[i]);
                CashPurchased(CashQuantities[i]);
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(CashQuantities[i], "Cash", "" + InAppIDsCash[i], reciept, signature);
            }
        }
    }

    void purchaseFailedEvent(string error, int toBeDealthLater)
    {
        // An already-owned item is recovered by querying the full list, ad removal included.
        // queryInventorySucceededEvent then flags it or verifies and credits it. Every other error
        // counts as a cancel.
        if (error.Contains("Item Already Owned"))
        {
            // 17 entries: ad removal at 0, gold IDs at 1–8 and cash IDs at 9–16.
            string[] packageids = new string[InAppIDsGold.Length + InAppIDsCash.Length + 1];
            packageids[0] = InAppID_AdRemoval;
            InAppIDsGold.CopyTo(packageids, 1);
            InAppIDsCash.CopyTo(packageids, InAppIDsGold.Length + 1);
            GoogleIAB.queryInventory(packageids);
        } else
        {
            InAppCanceled();
            InAppCanceled = delegate { };
        }
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
    }

    void consumePurchaseFailedEvent(string error)
    {
    }

    public static void Purchase_AdRemoval()
    {
        GoogleIAB.purchaseProduct(InAppID_AdRemoval);
    }

    /// <summary>
    /// id is an index from 0 to 7; any other value throws IndexOutOfRangeException.
    /// </summary>
    public static void Purchase_Gold(int id)
    {
        GoogleIAB.purchaseProduct(InAppIDsGold[id]);
    }

    /// <summary>
    /// Passes any product ID straight to billing, with no check against the known lists.
    /// </summary>
    public static void Purchase_Gold(string id)
    {
        GoogleIAB.purchaseProduct(id);
    }

    public static void Purchase_Cash(int id)
    {
        GoogleIAB.purchaseProduct(InAppIDsCash[id]);
    }

    /// <summary>
    /// Owned items come back through queryInventorySucceededEvent, which restores ad removal and
    /// verifies the rest.
    /// </summary>
    public static void RestorePurchases()
    {
        string[] packageids = new string[InAppIDsGold.Length + InAppIDsCash.Length + 1];
        packageids[0] = InAppID_AdRemoval;
        InAppIDsGold.CopyTo(packageids, 1);
        InAppIDsCash.CopyTo(packageids, InAppIDsGold.Length + 1);
        GoogleIAB.queryInventory(packageids);
    }
}
