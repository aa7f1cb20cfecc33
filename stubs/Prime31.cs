// Stand-in for Prime31's Google Play billing plug-in. Billing is supported, the inventory holds no
// purchases and no product details, and every purchase fails as cancelled: nothing is ever paid.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState { Purchased, Canceled, Refunded }

		public string productId { get; set; }
		public GooglePurchaseState purchaseState { get; set; }
	}

	public class GoogleSkuInfo
	{
		public string productId { get; set; }
		public string price { get; set; }
	}

	public class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void BillingSupported() => billingSupportedEvent?.Invoke();
		internal static void InventoryQueried() => queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
		internal static void PurchaseFailed(string sku) => purchaseFailedEvent?.Invoke("User canceled " + sku, 1);
		internal static void ConsumeFailed(string sku) => consumePurchaseFailedEvent?.Invoke("Item not owned: " + sku);
	}

	public class GoogleIAB
	{
		/// <summary>
		/// The event fires inside init itself, before init returns, so a handler added after init
		/// never hears it; the plug-in reports support later, once Google Play answers.
		/// </summary>
		public static void init(string publicKey) => GoogleIABManager.BillingSupported();
		public static void enableLogging(bool shouldEnable) { }
		public static void setAutoVerifySignatures(bool shouldVerify) { }
		public static void queryInventory(string[] skus) => GoogleIABManager.InventoryQueried();
		public static void purchaseProduct(string sku) => GoogleIABManager.PurchaseFailed(sku);
		public static void consumeProduct(string sku) => GoogleIABManager.ConsumeFailed(sku);
	}
}
