using com.ea.starpowerapi;
using Extensions.SportData;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for each test: a fresh engine, services and server, and a signed-in account.
/// </summary>
public static class Host
{
	public static Account Account;

	public static void Start() {
		Scenes.Load();
		GoogleIAB.Reset();
		FB.Posts.Clear();
		WebServiceParameters.Online = true;
		WebServiceParameters.Form = 0;
		StarPowerServer.Current = new StarPowerServer();
		Account = new Account { TokenId = "token-1", Email = "fan@example.com", DisplayName = "Fan", Credits = 100 };
		StarPowerServer.Current.Accounts.Add(Account);
	}

	/// <summary>The saved sign-in of a device that signed in before.</summary>
	public static void SignIn() {
		PlayerPrefs.SetString("TokenID", Account.TokenId);
		PlayerPrefs.SetString("DisplayName", Account.DisplayName);
		PlayerPrefs.SetInt("Credits", (int)Account.Credits);
	}

	public static void Sell(string itemID, long price, bool onceOnly = false, long tokens = 0) {
		StarPowerServer.Current.Catalogue[itemID] = new CatalogueItem { ItemId = itemID, Price = price, OnceOnly = onceOnly, Tokens = tokens };
	}
}
