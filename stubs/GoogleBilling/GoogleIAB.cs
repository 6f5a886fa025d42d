// Stand-in for Google's in-app billing plugin (not the plugin itself): it answers from the inventory
// the host seeded, and a purchase answers unpaid unless a test's own call to Pay says otherwise.
// As the plugin does, it answers on a later frame, through its manager object in the scene.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleSkuInfo
{
	public string title;
	public string productId;
	public string price;
}

public class GoogleIABManager : MonoBehaviour
{
	internal static readonly List<Action> mAnswers = new List<Action>();

	private void Update() {
		Action[] answers = mAnswers.ToArray();
		mAnswers.Clear();
		foreach (Action answer in answers) answer();
	}
}

public static class GoogleIAB
{
	public static readonly List<GoogleSkuInfo> Inventory = new List<GoogleSkuInfo>();
	private static readonly List<string> mPaid = new List<string>();
	private static GoogleIABManager mManager;

	public static event Action<List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	/// <summary>Billing is there only when the host says so.</summary>
	public static bool Available;

	/// <summary>For a test's own call: the next purchase of this product is paid.</summary>
	public static void Pay(string productId) { mPaid.Add(productId); }

	public static void Reset() {
		Inventory.Clear();
		mPaid.Clear();
		GoogleIABManager.mAnswers.Clear();
		Available = false;
	}

	private static void Answer(Action answer) {
		if (mManager == null) mManager = new GameObject("GoogleIABManager").AddComponent<GoogleIABManager>();
		GoogleIABManager.mAnswers.Add(answer);
	}

	public static void queryInventory(string[] skus) {
		if (!Available) {
			Answer(() => queryInventoryFailedEvent("Billing service unavailable"));
			return;
		}
		List<GoogleSkuInfo> found = Inventory.FindAll(s => Array.IndexOf(skus, s.productId) >= 0);
		Answer(() => queryInventorySucceededEvent(found));
	}

	public static void purchaseProduct(string sku) {
		if (mPaid.Remove(sku)) Answer(() => purchaseSucceededEvent(sku));
		else Answer(() => purchaseFailedEvent("Purchase not paid"));
	}
}
