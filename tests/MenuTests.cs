/*
 * Tests menu buttons and popups by loading the menu level through Menus.Load with a part that adds
 * the component under test and wires its fields. Each test then taps that component and checks the
 * screens, popups, opened links and account state that result. Every test starts from Host.Start,
 * which creates a fresh server holding one account.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Taps the UIButton on the component's own object, so tests can pass the button script itself.
	/// </summary>
	private static void Tap(Component button) {
		Scenes.Tap(button.GetComponent<UIButton>());
	}

	[Fact]
	public void ForgotPasswordChecksTheAddressAndSignsOutOnAReset() {
		Host.Start();
		Host.SignIn();
		ButtonForgotPassword forgot = null;
		Menus.Load(() => {
			forgot = Scenes.Button<ButtonForgotPassword>("Forgot");
			forgot.mEmailText = Scenes.Add<SpriteText>("Email", forgot.transform);
			forgot.mFail.Title = "Failed";
			forgot.mSuccess.Title = "Sent";
			forgot.mDisableWhenRegularSignUp = new[] { Scenes.Object("Password", forgot.transform) };
			forgot.mDisableWhenResetPasswordEmailOnly = new[] { Scenes.Object("EmailOnly", forgot.transform) };
		});
		Assert.False(forgot.mDisableWhenRegularSignUp[0].activeSelf);

		// An address of this form is turned down at once: no spinner appears, and the fail popup
		// is up before any frame runs.
		forgot.mEmailText.Text = "fan@nowhere";
		Tap(forgot);
		Assert.False(Menus.Spinner.activeSelf);
		Assert.Equal("Failed", Menus.TextPopups.mTitle.Text);
		Assert.True(forgot.mDisableWhenRegularSignUp[0].activeSelf && !forgot.mDisableWhenResetPasswordEmailOnly[0].activeSelf);

		Menus.TextPopups.mPopup.Deactivate();
		forgot.mEmailText.Text = "nobody@example.com";
		// A well-formed address unknown to the server goes out as a request. The spinner shows
		// until the next frame, then the fail popup follows and the sign-in survives.
		Tap(forgot);
		Tap(forgot);
		Assert.True(Menus.Spinner.activeSelf);
		Engine.Frame();
		Assert.False(Menus.Spinner.activeSelf);
		Assert.True(Menus.TextPopups.mPopup.mGO.activeSelf && Menus.TextPopups.mTitle.Text == "Failed");
		Assert.True(AccountHandler.IsLoggedIn);

		// The account's own address succeeds, after which the user is signed out with 0 credits
		// and the practice button is back.
		forgot.mEmailText.Text = "fan@example.com";
		Tap(forgot);
		Engine.Frame();
		Assert.Equal("Sent", Menus.TextPopups.mTitle.Text);
		Assert.False(AccountHandler.IsLoggedIn);
		Assert.Equal(0, Wallet.Credits);
		Assert.True(Scenes.PracticeButton.gameObject.activeInHierarchy);
	}

	[Fact]
	public void SwitchButtonsFollowTheirFlags() {
		Host.Start();
		Host.SignIn();
		Host.Challenge("ch1", "Cup", "Running");
		ButtonSwitchScreen toChallenges = null, onLoad = null, none = null;
		ButtonLoadLevel load = null;
		ButtonGoOffline offline = null;
		PlayGlow glow = null;
		Menus.Load(Menus.ChallengeScreen, () => {
			toChallenges = Scenes.Button<ButtonSwitchScreen>("ToChallenges");
			toChallenges.mScreenID = "_04Challenges";
			toChallenges.mCheckOnline = true;
			toChallenges.mOfflineScreenID = "_01Splash";
			toChallenges.mForceChallengesUpdate = true;
			onLoad = Scenes.Button<ButtonSwitchScreen>("OnLoad");
			onLoad.mScreenID = "_03SignUp";
			onLoad.mOnNextLoad = true;
			none = Scenes.Button<ButtonSwitchScreen>("None");
			none.mShowNoMenu = true;
			load = Scenes.Button<ButtonLoadLevel>("Load");
			load.mLevel = Scenes.MenuLevel;
			offline = Scenes.Button<ButtonGoOffline>("Offline");
			glow = Scenes.Add<PlayGlow>("Glow");
			glow.mGlow = Scenes.Object("GlowSprite", glow.transform);
		});

		// With no network, the online check sends toChallenges to its offline screen, the splash.
		Engine.Reachability = NetworkReachability.NotReachable;
		Tap(toChallenges);
		Assert.True(Menus.SplashScreen.activeSelf);
		Engine.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// This challenge is added before the tap, so once a frame has run the forced update lists
		// both challenges in the order they were added, Cup then Shield.
		Host.Challenge("ch0", "Shield", "Running");
		Tap(toChallenges);
		Assert.True(Menus.Challenges.gameObject.activeInHierarchy);
		Assert.False(glow.mGlow.activeSelf);
		Engine.Frame();
		Assert.Equal("Cup", Menus.Challenges.mChallengeTemplates[0].mChallengeTitle.Text);
		Assert.Equal("Shield", Menus.Challenges.mChallengeTemplates[1].mChallengeTitle.Text);

		Tap(none);
		Assert.False(Menus.Challenges.gameObject.activeInHierarchy || Scenes.PracticeButton.gameObject.activeInHierarchy);
		// onLoad takes effect only when the next level loads, which the load button triggers; the
		// sign-up screen then shows.
		Tap(onLoad);
		Tap(load);
		Engine.Frame();
		Assert.True(Menus.SignUpScreen.activeSelf);

		Engine.Frame();
		// Going offline clears WebServiceParameters.Online, and toChallenges then falls back to
		// the splash even though the network is reachable.
		Tap(offline);
		Assert.False(WebServiceParameters.Online);
		Assert.True(Scenes.PracticeButton.gameObject.activeInHierarchy);
		Tap(toChallenges);
		Assert.True(Menus.SplashScreen.activeSelf);
	}

	[Fact]
	public void LinksOpenByTeamAndPlatformWhenReachableAndNotTwiceAtOnce() {
		Host.Start();
		ButtonGoToInternet page = null, facebook = null;
		ButtonNewVersion update = null;
		Menus.Load(() => {
			page = Scenes.Button<ButtonGoToInternet>("Page");
			page.mURLs = new[] {
				new GoToInternetHow { URL = "https://b.example/android", team = Team.SLALRITO, platform = RuntimePlatform.Android },
				new GoToInternetHow { URL = "https://m.example/ios", team = Team.MELBEBEX, platform = RuntimePlatform.IPhonePlayer },
				new GoToInternetHow { URL = "https://m.example/android", team = Team.MELBEBEX, platform = RuntimePlatform.Android },
			};
			facebook = Scenes.Button<ButtonGoToInternet>("Facebook");
			facebook.isFacebookButton = true;
			update = Scenes.Add<ButtonNewVersion>("Update");
		});

		// Two quick taps open only one link, the first expected entry. Each 2.1 second run before
		// a later tap lets that tap open another link.
		Tap(page);
		Tap(page);
		Engine.Run(2.1f);
		// This tap yields the second expected entry, the iOS link, although the platform has not
		// changed.
		page.mDisregardPlatform = true;
		Tap(page);
		Engine.Platform = RuntimePlatform.LinuxPlayer;
		page.mDisregardPlatform = false;
		Engine.Run(2.1f);
		Tap(page);
		Tap(facebook);
		Engine.Run(2.1f);
		Engine.Platform = RuntimePlatform.IPhonePlayer;
		Tap(facebook);
		// Once the network is unreachable, the page tap shows the no-internet text in the small
		// popup, while the update button still opens the update URL.
		Engine.Reachability = NetworkReachability.NotReachable;
		Engine.Run(2.1f);
		Tap(page);
		update.Click();

		Assert.Equal(new[] { "https://m.example/android", "https://m.example/ios", WebServiceParameters.FacebookDefaultLink, WebServiceParameters.FacebookDefaultLink, WebServiceParameters.FacebookIOSLink, TeamCentralControl.UpdateURL }, Engine.OpenedURLs);
		Assert.Equal(NeoLanguageManager.Get("POPUP_NO_INTERNET_DESC"), Menus.TextPopups.mSmallText.Text);
	}

	[Fact]
	public void PopupsWaitTheirTurnAndCloseByDismissOrToastOncePerEnable() {
		Host.Start();
		Popup first = null, second = null, urgent = null;
		ButtonDismissPopup dismiss = null;
		ButtonDismissToast toast = null;
		Menus.Load(() => {
			first = Menus.Popup("First", null);
			second = Menus.Popup("Second", null);
			urgent = Menus.Popup("Urgent", null);
			dismiss = Scenes.Button<ButtonDismissPopup>("Dismiss");
			dismiss.mPopup = first;
			toast = Scenes.Button<ButtonDismissToast>("Toast");
			toast.mPopup = urgent;
		});

		// Polite popups wait their turn: the first shows and the second waits. Urgent, given 50,
		// jumps ahead of the second once the first is dismissed.
		PopupManager.PolitePopup(first);
		PopupManager.PolitePopup(second);
		PopupManager.PolitePopup(urgent, 50);
		Assert.True(first.mGO.activeSelf && !second.mGO.activeSelf && !urgent.mGO.activeSelf);
		Tap(dismiss);
		Assert.True(urgent.mGO.activeSelf && !first.mGO.activeSelf && !second.mGO.activeSelf);
		Tap(toast);
		Assert.True(second.mGO.activeSelf && !urgent.mGO.activeSelf);

		// Shown again while the toast button has stayed enabled, urgent is not closed by a second
		// toast tap.
		second.Deactivate();
		PopupManager.PolitePopup(urgent);
		Tap(toast);
		Assert.True(urgent.mGO.activeSelf);
	}
}
