// Stand-in for the Google Play billing plugin: billing is supported, nothing is owned, every purchase fails as unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase {
	public string productId;
	public string originalJson;
	public string signature;
}

public class GoogleSkuInfo {
	public string productId;
	public string price;
}

/// <summary>The billing calls; each answers at once through an event of GoogleIABManager.</summary>
public static class GoogleIAB {
	public static void init(string publicKey) { GoogleIABManager.Init(); }
	public static void queryInventory(string[] skus) { GoogleIABManager.QueryInventory(skus); }
	public static void purchaseProduct(string sku) { GoogleIABManager.Purchase(sku); }
	public static void consumeProduct(string sku) { GoogleIABManager.Consume(sku); }
}

/// <summary>The billing events, and the store's side: the purchases the player owns and has not consumed.</summary>
public static class GoogleIABManager {
	public static event Action billingSupportedEvent = delegate { };
	public static event Action<string> billingNotSupportedEvent = delegate { };
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent = delegate { };
	public static event Action<string> queryInventoryFailedEvent = delegate { };
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent = delegate { };
	public static event Action<GooglePurchase> purchaseSucceededEvent = delegate { };
	public static event Action<string, int> purchaseFailedEvent = delegate { };
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent = delegate { };
	public static event Action<string> consumePurchaseFailedEvent = delegate { };

	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

	internal static void Init() { billingSupportedEvent(); }

	/// <summary>Answers with the owned purchases among the asked products, and no prices.</summary>
	internal static void QueryInventory(string[] skus) {
		queryInventorySucceededEvent(owned.Where(p => skus.Contains(p.productId)).ToList(), new List<GoogleSkuInfo>());
	}

	/// <summary>No payment is ever made here: the purchase fails (store code 1, cancelled), or tells that the product is
	/// owned and not consumed (code 7).</summary>
	internal static void Purchase(string sku) {
		if (owned.Any(p => p.productId == sku)) purchaseFailedEvent("Item Already Owned: " + sku, 7);
		else purchaseFailedEvent("Purchase of " + sku + " not paid", 1);
	}

	internal static void Consume(string sku) {
		GooglePurchase purchase = owned.FirstOrDefault(p => p.productId == sku);
		if (purchase == null) {
			consumePurchaseFailedEvent("Item not owned: " + sku);
			return;
		}
		owned.Remove(purchase);
		consumePurchaseSucceededEvent(purchase);
	}

	/// <summary>For tests only (nothing in the game calls it): the player pays for the product, as the store would report it.</summary>
	public static void SucceedPurchaseForTest(string sku) {
		GooglePurchase purchase = new GooglePurchase { productId = sku, originalJson = "{\"productId\":\"" + sku + "\"}", signature = "" };
		owned.Add(purchase);
		purchaseCompleteAwaitingVerificationEvent(purchase.originalJson, purchase.signature);
		purchaseSucceededEvent(purchase);
	}
}

namespace Prime31 {
	public static class Utils {
		/// <summary>Logs an object, or the items of a list, on one line.</summary>
		public static void logObject(object obj) {
			IEnumerable items = obj as IEnumerable;
			Debug.Log(items == null || obj is string ? obj : "[" + string.Join(", ", items.Cast<object>()) + "]");
		}
	}
}
