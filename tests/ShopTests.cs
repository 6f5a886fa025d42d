/*
 * Exercises the token shop menu against scripted host, billing and ad stubs: each test resets the
 * host, seeds products, opens the shop through OpenShop, then steps the engine and inspects the
 * shop menu's fields. The shop fills in after opening; right after the tap it shows a loading
 * object, and the product list or an error message appears only after Engine.Frame. Rows flattens
 * the product rows into "title amount price" strings, so both order and content can be checked
 * with one assertion.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Captures the GetTokens button's UIButton inside the load callback and then taps it; show is
	/// only set once Menus.Load has run that callback, so the tap depends on Load running it before
	/// it returns.
	/// </summary>
	private static UIButton OpenShop() {
		UIButton show = null;
		Menus.Load(Menus.TokenShop, () => show = Scenes.Button<ButtonShowGetTokens>("GetTokens").GetComponent<UIButton>());
		Scenes.Tap(show);
		return show;
	}

	private static string[] Rows() {
		return Menus.Shop.mSelectionScroll.GetComponentsInChildren<SelectTokenHelper>().Select(r => r.mTitle.Text + " " + r.mTotalAmount.Text + " " + r.mPrice.Text).ToArray();
	}

	[Fact]
	public void ShopListsTheStoreProductsByPriceAndBuysOne() {
		Host.Start();
		Host.SignIn();
		Host.Sell("pack_big", 0, false, 500);
		Host.Sell("pack_small", 0, false, 50);
		// pack_starter is the only product sold with the third argument true, and it is the one
		// dropped from the list after being bought and hidden when the account already owns it.
		Host.Sell("pack_starter", 0, true, 300);
		GoogleIAB.Available = true;
		GoogleIAB.Inventory.Add(new GoogleSkuInfo { title = "Big pack (Football Tokens)", productId = "pack_big", price = "$4.99" });
		GoogleIAB.Inventory.Add(new GoogleSkuInfo { title = "Small pack (Football Tokens)", productId = "pack_small", price = "$0.99" });
		GoogleIAB.Inventory.Add(new GoogleSkuInfo { title = "Starter pack (Football Tokens)", productId = "pack_starter", price = "$0.99" });
		OpenShop();
		Assert.True(Menus.Shop.mLoadingObject.activeSelf);
		// The balance starts at 100. Adding the 300-token starter pack gives the 400 that is
		// checked after the purchase.
		Assert.Equal("100", Menus.Shop.mCurrentTokensText.Text);
		Engine.Frame();

		Assert.True(Menus.Shop.mSelectionObject.activeSelf);
		// Titles lose the "(Football Tokens)" suffix from the inventory. Rows are ordered by
		// price, not by the order of Sell or Inventory.Add, since the big pack was added first.
		Assert.Equal(new[] { "Small pack 50 $0.99", "Starter pack 300 $0.99", "Big pack 500 $4.99" }, Rows());
		Assert.Equal("Description(Clone)", Menus.Shop.mSelectionScroll.GetComponentsInChildren<UIListItemContainer>()[0].name);
		// Four containers means one description item, which comes first, plus the three product
		// rows.
		Assert.Equal(4, Menus.Shop.mSelectionScroll.GetComponentsInChildren<UIListItemContainer>().Length);
		Engine.Run(0.2f);
		Assert.Equal(0, Menus.Shop.mSelectionScroll.SnappedItem.Index);

		Engine.Frame();
		// Index 1 is the starter pack, following the order asserted above.
		SelectTokenHelper starter = Menus.Shop.mSelectionScroll.GetComponentsInChildren<SelectTokenHelper>()[1];
		Scenes.Tap(starter.mButtonSelectTokenPurchase.GetComponent<UIButton>());
		Engine.Frame();
		Assert.Same(starter.mButtonSelectTokenPurchase.transform, Menus.Shop.mSelectionMarker.transform.parent);
		Assert.True(Menus.Shop.mConfirmButton.activeSelf);
		Engine.Frame();
		Scenes.Tap(Menus.Shop.mConfirmButton.GetComponent<UIButton>());
		// This first confirm has no payment registered. The processing text shows at once, the
		// failed text one frame later, and credits stay at 100 in both the wallet and the account.
		Assert.Equal(NeoLanguageManager.Get("MESSAGE_PURCHASE_PROCESSING"), Menus.Shop.mErrorMessage.Text);
		Engine.Frame();
		Assert.StartsWith(NeoLanguageManager.Get("MESSAGE_PURCHASE_FAILED"), Menus.Shop.mErrorMessage.Text);
		Assert.Equal(100, Wallet.Credits);
		Assert.Equal(100, Host.Account.Credits);

		// Reloads the product list so that a fresh starter row is fetched for the second attempt.
		GetTokensManager.ShowProducts();
		Engine.Frame();
		starter = Menus.Shop.mSelectionScroll.GetComponentsInChildren<SelectTokenHelper>()[1];
		Scenes.Tap(starter.mButtonSelectTokenPurchase.GetComponent<UIButton>());
		// Registering the payment before confirming makes this attempt succeed, and the account
		// goes from 100 to 400.
		GoogleIAB.Pay("pack_starter");
		Engine.Run(0.1f);
		Scenes.Tap(Menus.Shop.mConfirmButton.GetComponent<UIButton>());
		Engine.Frame();
		Assert.True(Menus.Shop.mErrorMessageObject.activeSelf);
		Assert.Equal(400, Host.Account.Credits);
		// After 5.1 seconds the balance text shows 400 and the bought starter pack is no longer
		// listed.
		Engine.Run(5.1f);
		Assert.Equal("400", Menus.Shop.mCurrentTokensText.Text);
		Assert.Equal(new[] { "Small pack 50 $0.99", "Big pack 500 $4.99" }, Rows());

		// Fresh host whose account already owns pack_starter. Because it is the only product, the
		// list ends up empty.
		Host.Start();
		Host.SignIn();
		Host.Sell("pack_starter", 0, true, 300);
		Host.Account.OwnedItems.Add("pack_starter");
		GoogleIAB.Available = true;
		GoogleIAB.Inventory.Add(new GoogleSkuInfo { title = "Starter pack", productId = "pack_starter", price = "$0.99" });
		OpenShop();
		Engine.Frame();
		Assert.Equal("Empty product list", Menus.Shop.mErrorMessage.Text);
	}

	[Fact]
	public void ShopShowsAMessageWhenBillingFailsOrHasNothing() {
		// With GoogleIAB.Available left unset, the shop shows the unavailable message.
		Host.Start();
		Host.SignIn();
		OpenShop();
		Engine.Frame();
		Assert.True(Menus.Shop.mErrorMessageObject.activeSelf);
		Assert.StartsWith(NeoLanguageManager.Get("MESSAGE_SHOP_UNAVAILABLE"), Menus.Shop.mErrorMessage.Text);

		Host.Start();
		Host.SignIn();
		// With billing available but nothing in the inventory, the shop shows the empty-list text
		// instead.
		GoogleIAB.Available = true;
		OpenShop();
		Engine.Frame();
		Assert.True(Menus.Shop.mErrorMessageObject.activeSelf);
		Assert.Equal("Empty product list", Menus.Shop.mErrorMessage.Text);
	}

	[Fact]
	public void FreeTokensLaunchAnAdOrTellWhyNot() {
		Host.Start();
		UIButton button = null;
		// Builds a FreeTokens button whose methodToInvoke names LaunchApplifier, with
		// ButtonGetFreeTokens attached to handle it.
		Menus.Load(() => {
			button = Scenes.Add<UIButton>("FreeTokens");
			button.methodToInvoke = "LaunchApplifier";
			button.gameObject.AddComponent<ButtonGetFreeTokens>();
		});

		// With no ad available, the tap opens the small popup with the service-unavailable text
		// followed by "\n(3)".
		Scenes.Tap(button);
		Assert.True(Menus.TextPopups.mSmallPopup.mGO.activeSelf);
		Assert.Equal(NeoLanguageManager.Get("POPUP_SERVICE_UNAVAILABLE") + "\n(3)", Menus.TextPopups.mSmallText.Text);

		// Once an ad is available, the tap leaves the button in the NORMAL state, and canShowAds
		// reports false afterwards.
		Applifier.MakeAdAvailable();
		Scenes.Tap(button);
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, button.controlState);
		Assert.False(Applifier.canShowAds());
	}
}
