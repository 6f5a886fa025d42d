/*
 * Initialize hooks four billing events on its first call only, then reads the catalogue and asks
 * billing about the token packages that can still be bought. Billing answers through those events:
 * ProductsArrived pairs each product with its catalogue item for GetTokensManager, Purchased
 * redeems on the server and sets the credits, and failures become shop messages.
 */
using System.Collections.Generic;

/// <summary>
/// Between Google billing and the token shop: the catalogue's token packages are the products
/// asked for, and billing's answers go to GetTokensManager.
/// </summary>
public class ICInAppPurchase
{
	/// <summary>
	/// Without this guard, each Initialize call would add the handlers again and run every billing
	/// answer once more.
	/// </summary>
	private static bool mListening;

	public static void Initialize() {
		if (!mListening) {
			mListening = true;
			GoogleIAB.queryInventorySucceededEvent += ProductsArrived;
			GoogleIAB.queryInventoryFailedEvent += Unavailable;
			GoogleIAB.purchaseSucceededEvent += Purchased;
			GoogleIAB.purchaseFailedEvent += Failed;
		}
		WebResult catalogue = WebServices.GetCatalogue();
		if (!catalogue.Success) {
			GetTokensManager.SetMessage(NeoLanguageManager.Get("MESSAGE_SHOP_UNAVAILABLE"));
			return;
		}
		List<string> packages = new List<string>();
		foreach (object o in (List<object>)catalogue.Data["Items"]) {
			Dictionary<string, object> item = (Dictionary<string, object>)o;
			// An owned once-only package is skipped, but an owned repeatable one stays.
			bool bought = (bool)item["OnceOnly"] && (bool)item["Owned"];
			if (long.Parse(item["Tokens"].ToString()) > 0 && !bought) packages.Add((string)item["ItemId"]);
		}
		GoogleIAB.queryInventory(packages.ToArray());
	}

	private static void ProductsArrived(List<GoogleSkuInfo> skus) {
		Purchasable[] products = new Purchasable[skus.Count];
		for (int i = 0; i < skus.Count; ++i) {
			products[i] = new Purchasable(skus[i]);
			products[i].Item = PriceManager.GetItem(skus[i].productId);
			// A product missing from the catalogue shows 0 tokens.
			products[i].Amount = products[i].Item == null ? 0 : products[i].Item.Tokens;
		}
		GetTokensManager.SetProducts(products);
	}

	/// <summary>
	/// The server adds the paid package's tokens to the account and answers the credits.
	/// </summary>
	private static void Purchased(string productId) {
		WebResult result = WebServices.RedeemPurchase(productId);
		if (!result.Success) {
			// A server refusal shows the same message as a billing failure.
			Failed(result.Error);
			return;
		}
		Wallet.SetCredits(int.Parse(result.Data["Credits"].ToString()));
		GetTokensManager.ReportProcessingPurchase();
	}

	private static void Unavailable(string error) {
		GetTokensManager.SetMessage(NeoLanguageManager.Get("MESSAGE_SHOP_UNAVAILABLE") + '\n' + error);
	}

	private static void Failed(string error) {
		GetTokensManager.SetMessage(NeoLanguageManager.Get("MESSAGE_PURCHASE_FAILED") + '\n' + error);
	}
}
