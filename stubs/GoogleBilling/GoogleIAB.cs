// Stand-in for Google's in-app billing plugin (not the plugin itself): it answers from the inventory
// the host seeded, and a purchase answers unpaid unless a test's own call to Pay says otherwise.
using System;
using System.Collections.Generic;

public class GoogleSkuInfo
{
	public string title;
	public string productId;
	public string price;
}

public static class GoogleIAB
{
	public static readonly List<GoogleSkuInfo> Inventory = new List<GoogleSkuInfo>();
	private static readonly List<string> mPaid = new List<string>();

	public static event Action<List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	/// <summary>Billing is there only when the host seeded an inventory.</summary>
	public static bool Available;

	/// <summary>For a test's own call: the next purchase of this product is paid.</summary>
	public static void Pay(string productId) { mPaid.Add(productId); }

	public static void Reset() {
		Inventory.Clear();
		mPaid.Clear();
		Available = false;
	}

	public static void queryInventory(string[] skus) {
		if (!Available) {
			if (queryInventoryFailedEvent != null) queryInventoryFailedEvent("Billing service unavailable");
			return;
		}
		List<GoogleSkuInfo> found = Inventory.FindAll(s => Array.IndexOf(skus, s.productId) >= 0);
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(found);
	}

	public static void purchaseProduct(string sku) {
		if (mPaid.Remove(sku)) {
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(sku);
		}
		else if (purchaseFailedEvent != null) purchaseFailedEvent("Purchase not paid");
	}
}
