using System.Collections.Generic;
using com.ea.starpowerapi;
using Extensions.SportData;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for each test: a fresh engine, services and server with one account.
/// </summary>
public static class Host
{
	public const string RetryItem = "7a393b14fabb4b0987f6e7e8f08377a8";

	public static Account Account;

	public static void Start() {
		Scenes.Load();
		GoogleIAB.Reset();
		FB.Posts.Clear();
		WebServiceParameters.Online = true;
		WebServiceParameters.Form = 0;
		GetTokensManager.NeedMoreMoney = false;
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

	/// <summary>A challenge whose rounds have the statuses given, in league order.</summary>
	public static Challenge Challenge(string id, string name, params string[] statuses) {
		Challenge challenge = new Challenge { Id = id, Name = name, Prizes = new List<string> { "A signed ball" } };
		string[] rounds = { "Qualifying", "Quarter final", "Semi final", "Final" };
		for (int i = 0; i < statuses.Length; ++i) {
			challenge.Rounds.Add(new Round { Name = rounds[i] });
			challenge.Rounds[i].Division.Status = statuses[i];
		}
		StarPowerServer.Current.Challenges.Add(challenge);
		return challenge;
	}

	/// <summary>
	/// Signed in, from the challenge screen through the boost screen with nothing chosen, to the
	/// first set of the challenge's current league. onBoostScreen may choose boosts before Play.
	/// </summary>
	public static void StartChallenge(System.Action onBoostScreen = null, params System.Action[] gameplayParts) {
		SignIn();
		Menus.Load(Menus.ChallengeScreen, Menus.BoostPicker);
		if (gameplayParts.Length > 0) {
			Engine.Level(GameplayControl.GameplayLevel, () => {
				Scenes.Gameplay();
				foreach (System.Action part in gameplayParts) part();
			});
		}
		Engine.Frame();
		Scenes.Tap(Menus.SelectChallenge.GetComponent<UIButton>());
		Engine.Frame();
		Engine.Frame();
		if (onBoostScreen != null) onBoostScreen();
		Scenes.Tap(Menus.PlayButton);
		Engine.Frame();
		Engine.Frame();
	}
}
