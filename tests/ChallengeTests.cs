/*
 * Drives the challenge, boost and player menus end to end. Each test starts with Host.Start and
 * sets up challenges, prices and the account on the host side. It builds menu scenes through
 * Menus.Load, whose optional callbacks add and wire extra buttons, then taps buttons and steps
 * time with Engine.Frame or Engine.Run. Results of a tap that goes to the server show only after a
 * frame, and a level load waits for the next frame. So asserts sit on both sides of those frames,
 * checking the waiting state and then the finished one.
 */
using System.Collections.Generic;
using com.ea.starpowerapi;
using Extensions.SportData;
using UnityEngine;
using Xunit;

public class ChallengeTests
{
	/// <summary>
	/// Item ids of the five boosts, in the order of Menus.BoostButtons; each test sells them
	/// through Host.Sell at its own prices.
	/// </summary>
	private static readonly string[] Boosts = { "f8b8c525018745ccbccc1db9598913a6", "83ea8d08a3ff421aa047213235c2d573", "b32908f00f0c41a489fde2e96c669171", "8b8fb1b665af41f9842515220853f65d", "9f4024e925124cb3b0e0132a1e8dd0bd" };
	/// <summary>
	/// Item id that the first test gives to the account so that player 1 counts as owned after
	/// sign-in; the last test sells it for 80 instead.
	/// </summary>
	private const string StarPlayer = "5c1f0e5b8d1a4f0e9b3c2a7d6e4f8a01";

	/// <summary>
	/// Looks up a button of type T with the given name below the challenge manager's transform, so
	/// it is called inside the Menus.Load callbacks, where Menus.Challenges exists.
	/// </summary>
	private static T Button<T>(string name) where T : ButtonAction {
		return Scenes.Button<T>(name, Menus.Challenges.transform);
	}

	/// <summary>
	/// Taps through the UIButton on the same object as the given component.
	/// </summary>
	private static void Tap(Component button) {
		Scenes.Tap(button.GetComponent<UIButton>());
	}

	[Fact]
	public void SelectingAChallengeStartsItAndOpensTheBoostScreen() {
		Host.Start();
		Host.Challenge("ch1", "Cup", "Running");
		// Rounds are given in order; with the second one running, the asserts below expect the
		// quarter final as the current league.
		Host.Challenge("ch2", "League", "Ended", "Running", "Upcoming", "Upcoming");
		Host.Account.Form = 0.4;
		Host.Account.OwnedItems.Add(StarPlayer);
		Host.SignIn();
		ButtonScrollChallenges scroll = null;
		// The scroll button moves right (mDir 1), so one tap moves the selection from the first
		// challenge to the second.
		Menus.Load(Menus.ChallengeScreen, Menus.BoostPicker, () => { scroll = Button<ButtonScrollChallenges>("Right"); scroll.mManager = Menus.Challenges; scroll.mDir = 1; });
		Engine.Frame();
		Assert.Equal("Cup", Menus.Challenges.mChallengeTemplates[0].mChallengeTitle.Text);

		Tap(scroll);
		Assert.Equal("ch2", Menus.Challenges.GetSelectedChallengeID());
		// The spinner is checked before the frame, while the start is still waiting; the boost
		// screen replaces it once Engine.Frame has run.
		Tap(Menus.SelectChallenge);
		Assert.True(Menus.Spinner.activeSelf);
		Engine.Frame();

		Assert.True(Menus.BoostScreen.activeSelf);
		Assert.False(Menus.Spinner.activeSelf);
		Assert.Equal(0.4, WebServiceParameters.Form);
		Assert.Equal(League.QuarterFinal, SelectChallengeManager.CurrentLeague);
		Assert.Equal("ch2", SelectChallengeManager.CurrentlySelectedChallengeGuid);
		Assert.Equal(32, BoostPlayerManager.TmpSessionID.Length);
		Assert.True(PlayerManager.GetPlayer(1).IsOwned);
	}

	[Fact]
	public void SelectButtonHidesWithoutAChallengeAndSendsSignedOutPlayersToSignUp() {
		Host.Start();
		Menus.Load(Menus.ChallengeScreen);
		Engine.Run(1.1f);
		// With no challenge on the server the select button is hidden and its collider is off, so
		// it cannot be tapped.
		Assert.False(Menus.SelectChallenge.mRenderers[0].enabled);
		Assert.False(Menus.SelectChallenge.collider.enabled);

		Host.Challenge("ch1", "Cup", "Running");
		// Loading the screen again picks up the new challenge; without a sign-in, the tap goes to
		// the sign-up screen instead of starting it.
		Menus.Load(Menus.ChallengeScreen);
		Engine.Run(1.1f);
		Assert.True(Menus.SelectChallenge.mRenderers[0].enabled);
		Tap(Menus.SelectChallenge);

		Assert.True(Menus.SignUpScreen.activeSelf);
	}

	[Fact]
	public void StartGameFailuresShowTheWrongVersionPopupOrTheSplash() {
		Host.Start();
		Host.Challenge("ch1", "Cup", "Running");
		Host.SignIn();
		Menus.Load(Menus.ChallengeScreen);
		Engine.Frame();

		// A required version other than WebServiceParameters.Version makes the start fail with the
		// wrong-version popup, while the challenge list stays on screen.
		StarPowerServer.Current.RequiredVersion = "2.0";
		Tap(Menus.SelectChallenge);
		Engine.Frame();
		Assert.True(Menus.WrongVersion.mGO.activeSelf);
		Assert.True(Menus.Challenges.gameObject.activeInHierarchy);

		StarPowerServer.Current.RequiredVersion = WebServiceParameters.Version;
		// With the version matching again, ch1 is sold as an item on the host, and this start ends
		// on the splash screen.
		Host.Sell("ch1", 50, true);
		Tap(Menus.SelectChallenge);
		Engine.Frame();
		Assert.True(Menus.SplashScreen.activeSelf);
	}

	[Fact]
	public void BoostScreenShowsPricesChoicesAndBars() {
		Host.Start();
		// Boost i costs 10 + i, giving 10, 11, 12, 13 and 14.
		for (int i = 0; i < Boosts.Length; ++i) Host.Sell(Boosts[i], 10 + i);
		WebServiceParameters.Form = 0.5;
		Host.SignIn();
		Menus.Load(Menus.BoostPicker);
		MenuManager.GoToMenuScreen("_05Boost");
		Engine.Frame();
		// The custom shoes show the third boost's price, 12, and the first match training cost
		// shows the fifth boost's price times three, 42.
		Assert.Equal("12", Menus.Boost.mCustomShoesCost.Text);
		Assert.Equal("42", Menus.Boost.mMatchTrainingCosts[0].Text);

		Scenes.Tap(Menus.BoostButtons[0].mButton);
		Assert.True(Menus.BoostButtons[0].mOn.activeSelf && Menus.Boost.mHintPowerBoost.activeSelf && Menus.Boost.mBonusPlay.activeSelf);
		Assert.False(Menus.Boost.mHintPrecisionBoost.activeSelf);
		Assert.Equal("10", Menus.Boost.mBuyCost.Text);
		Scenes.Tap(Menus.AllButton);
		// With all five chosen the total is 10 + 11 + 12 + 13 + 42 = 88, with the fifth boost
		// again counted three times.
		Assert.Equal((10 + 11 + 12 + 13 + 14 * 3).ToString(), Menus.Boost.mBuyCost.Text);
		Assert.True(Menus.Boost.mClearAllText.activeSelf && Menus.BoostButtons[4].mOn.activeSelf);
		Assert.Equal(1f, Menus.Boost.mFormBar.Value);
		Assert.Equal(2 * 0.09090909f, Menus.Boost.mPowerBar.Value, 5);
		// A second tap on the all button clears every choice.
		Scenes.Tap(Menus.AllButton);
		Assert.True(Menus.Boost.mNoBonusPlay.activeSelf && Menus.BoostButtons[2].mOff.activeSelf);

		WebServiceParameters.Form = 1;
		Scenes.Tap(Menus.BoostButtons[4].mButton);
		Assert.True(Menus.BoostButtons[4].mUnavailable.activeSelf);
		Assert.Equal("0", Menus.Boost.mMatchTrainingCosts[0].Text);
	}

	[Fact]
	public void PlayWithoutBoostsPostsJoinOrPlayAndParticipateOnceAboveQualifying() {
		Host.Start();
		Host.Challenge("ch1", "Cup", "Ended", "Running");
		Host.StartChallenge();
		Assert.Equal(GameplayControl.GameplayLevel, Application.loadedLevelName);
		Assert.Equal(4, GameplayControl.Data.mDirections.Length);
		Assert.Equal(new[] { "me/join", "me/play" }, FB.Posts.ConvertAll(p => p["path"]));
		Assert.EndsWith("/4321/challenges/ch1/challenge.php", FB.Posts[0]["challenge"]);

		// Starts after the first one post only me/play, because the join has already been posted.
		for (int play = 0; play < 2; ++play) {
			FB.Posts.Clear();
			Host.StartChallenge();
			Assert.Equal(GameplayControl.GameplayLevel, Application.loadedLevelName);
		}
		Assert.Equal(new[] { "me/play" }, FB.Posts.ConvertAll(p => p["path"]));

		// The list is emptied so that ch1 can be registered again with its third round, the semi
		// final, running; that start adds a participate_in post for the semi league.
		StarPowerServer.Current.Challenges.Clear();
		Host.Challenge("ch1", "Cup", "Ended", "Ended", "Running");
		FB.Posts.Clear();
		Host.StartChallenge();
		Assert.Equal(new[] { "me/play", "me/participate_in" }, FB.Posts.ConvertAll(p => p["path"]));
		Assert.EndsWith("/challenges/ch1/semi.php", FB.Posts[1]["league"]);
	}

	[Fact]
	public void PlayWithBoostsBuysThemOrOpensTheShop() {
		Host.Start();
		for (int i = 0; i < Boosts.Length; ++i) Host.Sell(Boosts[i], 10);
		Host.Challenge("ch1", "Cup", "Running");
		Host.Account.Form = 0.8;
		// The callback runs on the boost screen before play: it picks the first and fifth boosts,
		// and they are bought before the gameplay level loads.
		Host.StartChallenge(() => {
			Scenes.Tap(Menus.BoostButtons[0].mButton);
			Scenes.Tap(Menus.BoostButtons[4].mButton);
		});
		Assert.Equal(GameplayControl.GameplayLevel, Application.loadedLevelName);
		Assert.Equal(80, Wallet.Credits);
		Assert.Equal(80, Host.Account.Credits);
		Assert.Equal(1.0, WebServiceParameters.Form);
		Assert.True(BonusData.HasBonus(BonusItemName.EnergyDrink));
		Assert.Equal(0.1, BonusData.TimingBonus, 5);

		Host.Account.Credits = 5;
		// A small credit pack is sold and listed in the Google store inventory, so the shop has
		// something to offer.
		Host.Sell("pack_small", 0, false, 50);
		GoogleIAB.Available = true;
		GoogleIAB.Inventory.Add(new GoogleSkuInfo { title = "Small pack", productId = "pack_small", price = "$0.99" });
		// The token shop scene is added inside the callback so that the shop exists when the boost
		// tap finds too few credits. Five is below the price of 10, so the game returns to the
		// menu level and shows the shop popup with its NeedMoney entry, spending nothing.
		Host.StartChallenge(() => {
			Engine.Scene(Menus.TokenShop);
			Scenes.Tap(Menus.BoostButtons[1].mButton);
		});
		Assert.Equal(Scenes.MenuLevel, Application.loadedLevelName);
		Assert.True(Menus.Shop.mPopup.mGO.activeSelf);
		Assert.Equal("NeedMoney(Clone)", Menus.Shop.mSelectionScroll.GetComponentsInChildren<UIListItemContainer>()[0].name);
		Assert.Equal(5, Host.Account.Credits);
	}

	[Fact]
	public void FailedBoostPurchaseStaysOnTheScreenOrGoesToTheSplashOffline() {
		Host.Start();
		Host.Sell(Boosts[0], 10);
		Host.Challenge("ch1", "Cup", "Running");
		Host.StartChallenge(() => {
			// Changing the price after the screen has read it makes the purchase started by the
			// tap fail, so play does not start and the spinner is gone again.
			Host.Sell(Boosts[0], 20);
			Scenes.Tap(Menus.BoostButtons[0].mButton);
		});
		Assert.True(Menus.BoostScreen.activeSelf);
		Assert.False(Menus.Spinner.activeSelf);

		Host.StartChallenge(() => {
			// Reachability is cut right after the tap, so the purchase fails offline and the game
			// falls back to the splash screen.
			Scenes.Tap(Menus.BoostButtons[0].mButton);
			Engine.Reachability = NetworkReachability.NotReachable;
		});
		Assert.True(Menus.SplashScreen.activeSelf);
	}

	[Fact]
	public void QuickStartNeedsASignInAndAChallenge() {
		Host.Start();
		Host.Challenge("ch1", "Cup", "Running");
		ButtonStartGame start = null;
		Menus.Load(Menus.ChallengeScreen, () => {
			start = Scenes.Button<ButtonStartGame>("QuickStart");
			// The quick-start button plays with this temporary player and shows its own
			// wrong-version popup.
			start.TEMP_PLAYER = Scenes.Player("Temp", 0f, 0f, string.Empty);
			start.mWrongVersion = Menus.Popup("WrongVersion", start.transform);
		});
		Engine.Frame();
		// Before sign-in the tap starts nothing, so the popup stays hidden.
		Tap(start);
		Engine.Frame();
		Assert.False(start.mWrongVersion.mGO.activeSelf);

		Host.SignIn();
		Tap(Menus.SelectChallenge);
		Engine.Frame();
		StarPowerServer.Current.RequiredVersion = "2.0";
		Tap(start);
		// A second tap before the frame still leaves no spinner behind; after the frame only the
		// popup shows.
		Tap(start);
		Engine.Frame();
		Assert.True(start.mWrongVersion.mGO.activeSelf);
		Assert.False(Menus.Spinner.activeSelf);
		StarPowerServer.Current.RequiredVersion = WebServiceParameters.Version;
		Tap(start);
		// The first frame handles the start, and the second carries out the level load, which
		// waits for the start of the next frame.
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(GameplayControl.GameplayLevel, Application.loadedLevelName);
		Assert.Equal("Temp", GameplayControl.Player.mName);
		Assert.Equal(new[] { ArrowDirection.Up, ArrowDirection.Down, ArrowDirection.Left }, GameplayControl.Data.mDirections);
	}

	[Fact]
	public void BuyingTheSelectedChallengeSpendsItsPriceOrOpensTheShop() {
		Host.Start();
		Host.Challenge("ch1", "Cup", "Running");
		Host.Sell("ch1", 60, true);
		Host.SignIn();
		ButtonBuyChallenge buy = null;
		Menus.Load(Menus.ChallengeScreen, Menus.TokenShop, () => { buy = Button<ButtonBuyChallenge>("Buy"); buy.mManager = Menus.Challenges; });
		Engine.Frame();
		Assert.False(Menus.Challenges.GetSelectedChallenge().Owned);

		Tap(buy);
		Engine.Frame();
		Assert.Equal(40, Wallet.Credits);
		Assert.True(Menus.Challenges.GetSelectedChallenge().Owned);
		Assert.Contains("ch1", Host.Account.OwnedItems);

		Host.Challenge("ch2", "Shield", "Running");
		Host.Sell("ch2", 60, true);
		// Makes the updater fetch all challenges at its next check, so the frame below adds ch2
		// and the scroll can then select it.
		ChallengeUpdater.ForceUpdateAllOnNextCheck();
		Engine.Frame();
		Menus.Challenges.ScrollLeftRight(1);
		// Only 40 credits are left after buying ch1, below ch2's price of 60, so the tap opens the
		// shop popup instead.
		Tap(buy);
		Assert.True(Menus.Shop.mPopup.mGO.activeSelf);
	}

	[Fact]
	public void LeaguesShowTheirStandingAndTheCurrentOneIsPlayed() {
		Host.Start();
		Challenge cup = Host.Challenge("ch1", "Cup", "Ended", "Ended", "Running", "Upcoming");
		// Scores go to the qualifying round's division; the running semi final is what the
		// template shows until the qualifying button is tapped.
		cup.Rounds[0].Division.Record("Fan", 320);
		cup.Rounds[0].Division.Record("Rival", 1500);
		Host.SignIn();
		ButtonMarkLeague mark = null;
		Menus.Load(Menus.ChallengeScreen, () => { mark = Button<ButtonMarkLeague>("Qualifying"); mark.mChallenge = Menus.Challenges.mChallengeTemplates[0]; });
		Engine.Frame();
		Assert.Equal("Semi final", mark.mChallenge.mLeagueName.Text);

		Tap(mark);
		Assert.Equal("Qualifying", mark.mChallenge.mLeagueName.Text);
		Assert.Equal("320", mark.mChallenge.mOwnScore.Text);
		// Scores are shown with a space between thousands, so 1500 reads as 1 500.
		Assert.Equal("1 500", mark.mChallenge.mHighestScore.Text);

		Tap(Menus.SelectChallenge);
		Engine.Frame();
		// Selecting still plays the running semi final, while the highscore carried along is the
		// 320 shown for the marked round.
		Assert.Equal(League.SemiFinal, SelectChallengeManager.CurrentLeague);
		Assert.Equal(320, GameLogic.CurrentChallengeHighscore);
	}

	[Fact]
	public void PlayersCanBeChosenWhenOwnedAndBought() {
		Host.Start();
		Host.Sell(StarPlayer, 80, true);
		Host.SignIn();
		ButtonScrollPlayers scroll = null;
		ButtonSelectPlayer select = null;
		ButtonBuyPlayer buy = null;
		// Wires the scroll, select and buy buttons to the player manager; the same action is used
		// again for the second load of the screen.
		System.Action buttons = () => {
			Transform t = Menus.Players.transform;
			scroll = Scenes.Button<ButtonScrollPlayers>("Right", t);
			scroll.mManager = Menus.Players;
			scroll.mDir = 1;
			select = Scenes.Button<ButtonSelectPlayer>("Select", t);
			select.mManager = Menus.Players;
			select.mSwitchToScreenID = "_02MainMenu";
			buy = Scenes.Button<ButtonBuyPlayer>("Buy", t);
			buy.mManager = Menus.Players;
		};
		Menus.Load(Menus.PlayerScreen, buttons);
		Engine.Frame();

		// Scrolling right selects player 1, which is not owned yet, so selecting it keeps the
		// player screen and leaves LastUsedPlayer at 0.
		Tap(scroll);
		Assert.Same(Menus.Players.mPlayerTemplates[1], Menus.Players.GetSelectedPlayer());
		Tap(select);
		Assert.True(Menus.PlayersScreen.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("LastUsedPlayer"));

		// Buying at 80 leaves 20 credits; selecting then switches to the main menu, saves player 1
		// and applies its timing bonus of 0.25.
		Tap(buy);
		Engine.Frame();
		Assert.Equal(20, Wallet.Credits);
		Tap(select);
		Assert.True(Scenes.PracticeButton.gameObject.activeInHierarchy);
		Assert.Equal(1, PlayerPrefs.GetInt("LastUsedPlayer"));
		Assert.Equal(0.25, BonusData.TimingBonus, 5);

		// After a reload the owned player can be selected straight away, without buying again.
		Menus.Load(Menus.PlayerScreen, buttons);
		Tap(scroll);
		Tap(select);
		Assert.True(Scenes.PracticeButton.gameObject.activeInHierarchy);
	}
}
