/*
 * Builds the menu level's screens for the tests. Load registers a builder with Engine.Level that
 * creates the practice menu, splash screen, spinner, social manager and text popups, then runs the
 * given parts in order; it then loads the level and advances a frame. Add hangs a screen under the
 * main menu and hides it. The parts ChallengeScreen, BoostPicker, TokenShop and PlayerScreen
 * create their objects and store them in the static fields that tests read. Each load overwrites
 * those fields with the new level's objects.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu level's other screens, as the engine would load them, added to the practice menu.
/// </summary>
public static class Menus
{
	public static SelectChallengeManager Challenges;
	public static ButtonSelectChallenge SelectChallenge;
	public static GameObject BoostScreen, SignUpScreen, SplashScreen, PlayersScreen, Spinner;
	public static Popup WrongVersion;
	public static BoostPlayerManager Boost;
	/// <summary>
	/// Indexed Drink, Bar, Shoes, Laces, Training, the order in which BoostPicker fills it.
	/// </summary>
	public static BoostPlayerButton[] BoostButtons;
	public static UIButton AllButton, PlayButton;
	public static GetTokensManager Shop;
	public static TextScrollPopups TextPopups;
	public static SelectPlayerManager Players;
	public static SocialManager Social;

	/// <summary>Loads the menu level with the given parts added.</summary>
	public static void Load(params System.Action[] parts) {
		// The builder runs whenever the engine builds the menu level, and the parts run last, so
		// they can use every object made before them.
		Engine.Level(Scenes.MenuLevel, () => {
			Scenes.Menu();
			Add(SplashScreen = Scenes.Object("_01Splash"));
			Spinner = Scenes.Object("Spinner");
			Scenes.Add<SpinningFootballManager>("SpinningFootball").mSpinner = Spinner;
			Social = Scenes.Add<SocialManager>("Social");
			Social.mAppID = "4321";
			Popups();
			foreach (System.Action part in parts) part();
		});
		Application.LoadLevel(Scenes.MenuLevel);
		Engine.Frame();
	}

	/// <summary>
	/// Moves the screen under the main menu and appends it to mScreens, replacing the array through
	/// the out argument. The screen starts inactive.
	/// </summary>
	public static void Add(GameObject screen) {
		screen.transform.parent = Scenes.MainMenu.transform;
		ArrayHelper.AddObjectToArray(screen, Scenes.MainMenu.mScreens, out Scenes.MainMenu.mScreens);
		screen.SetActive(false);
	}

	/// <summary>
	/// Popups start inactive until something shows them.
	/// </summary>
	public static Popup Popup(string name, Transform parent) {
		Popup popup = Scenes.Add<Popup>(name, parent);
		popup.gameObject.SetActive(false);
		return popup;
	}

	/// <summary>
	/// Creates a large popup with a title and a text, and a small popup with a single text; tests
	/// read their messages from these.
	/// </summary>
	private static void Popups() {
		TextPopups = Scenes.Add<TextScrollPopups>("TextPopups");
		TextPopups.mPopup = Popup("TextPopup", TextPopups.transform);
		TextPopups.mTitle = Scenes.Add<SpriteText>("Title", TextPopups.mPopup.transform);
		TextPopups.mText = Scenes.Add<SpriteText>("Text", TextPopups.mPopup.transform);
		TextPopups.mSmallPopup = Popup("SmallPopup", TextPopups.transform);
		TextPopups.mSmallText = Scenes.Add<SpriteText>("SmallText", TextPopups.mSmallPopup.transform);
	}

	public static void ChallengeScreen() {
		GameObject screen = Scenes.Object("_04Challenges");
		Add(screen);
		// The challenge screen becomes the start screen; its three templates cover the two
		// challenges the tests list.
		Scenes.MainMenu.mStartScreen = "_04Challenges";
		Challenges = Scenes.Add<SelectChallengeManager>("Challenges", screen.transform);
		Challenges.mChallengeTemplates = new ChallengeTemplate[3];
		for (int i = 0; i < 3; ++i) {
			ChallengeTemplate template = Challenges.mChallengeTemplates[i] = Scenes.Add<ChallengeTemplate>("Challenge" + i, Challenges.transform);
			template.mChallengeTitle = Scenes.Add<SpriteText>("Title", template.transform);
			template.mLeagueName = Scenes.Add<SpriteText>("League", template.transform);
			template.mOwnScore = Scenes.Add<SpriteText>("Own", template.transform);
			template.mHighestScore = Scenes.Add<SpriteText>("Highest", template.transform);
		}
		Scenes.Add<ChallengeUpdater>("Updater", screen.transform).mManager = Challenges;
		SelectChallenge = Scenes.Button<ButtonSelectChallenge>("Select", screen.transform);
		SelectChallenge.gameObject.AddComponent<Collider>();
		SelectChallenge.mRenderers = new MeshRenderer[] { SelectChallenge.gameObject.AddComponent<MeshRenderer>() };
		SelectChallenge.mManager = Challenges;
		// These ids name the boost screen made by BoostPicker and the sign-up screen added below.
		SelectChallenge.mSwitchToScreenID = "_05Boost";
		SelectChallenge.mSignUpID = "_03SignUp";
		SelectChallenge.mWrongVersionPopup = WrongVersion = Popup("WrongVersion", screen.transform);
		Add(SignUpScreen = Scenes.Object("_03SignUp"));
	}

	public static void BoostPicker() {
		Add(BoostScreen = Scenes.Object("_05Boost"));
		Boost = Scenes.Add<BoostPlayerManager>("Boost", BoostScreen.transform);
		Transform t = Boost.transform;
		BoostButtons = new BoostPlayerButton[5];
		string[] names = { "Drink", "Bar", "Shoes", "Laces", "Training" };
		// Each boost button gets a UIButton to tap, plus Off, On and Unavailable objects for its
		// three states.
		for (int i = 0; i < 5; ++i) {
			BoostPlayerButton button = BoostButtons[i] = Scenes.Add<BoostPlayerButton>(names[i], t);
			button.mButton = button.gameObject.AddComponent<UIButton>();
			button.mOff = Scenes.Object("Off", button.transform);
			button.mOn = Scenes.Object("On", button.transform);
			button.mUnavailable = Scenes.Object("Unavailable", button.transform);
		}
		Boost.mEnergyDrink = BoostButtons[0];
		Boost.mEnergyBar = BoostButtons[1];
		Boost.mCustomShoes = BoostButtons[2];
		Boost.mCustomLaces = BoostButtons[3];
		Boost.mMatchTraining = BoostButtons[4];
		Boost.mEnergyDrinkCost = Scenes.Add<SpriteText>("DrinkCost", t);
		Boost.mEnergyBarCost = Scenes.Add<SpriteText>("BarCost", t);
		Boost.mCustomShoesCost = Scenes.Add<SpriteText>("ShoesCost", t);
		Boost.mCustomLacesCost = Scenes.Add<SpriteText>("LacesCost", t);
		Boost.mMatchTrainingCosts = new SpriteText[] { Scenes.Add<SpriteText>("TrainingCost", t) };
		Boost.mAllButton = AllButton = Scenes.Add<UIButton>("All", t);
		Boost.mAddAllText = Scenes.Object("AddAll", t);
		Boost.mClearAllText = Scenes.Object("ClearAll", t);
		Boost.mNoBonusPlay = Scenes.Object("NoBonusPlay", t);
		Boost.mBonusPlay = Scenes.Object("BonusPlay", t);
		Boost.mBuyCost = Scenes.Add<SpriteText>("BuyCost", t);
		Boost.mPowerBar = Scenes.Add<UISlider>("PowerBar", t);
		Boost.mPrecisionBar = Scenes.Add<UISlider>("PrecisionBar", t);
		Boost.mFormBar = Scenes.Add<UISlider>("FormBar", t);
		Boost.mHintPowerBoost = Scenes.Object("HintPower", t);
		Boost.mHintPrecisionBoost = Scenes.Object("HintPrecision", t);
		Boost.mPlayerName = Scenes.Add<SpriteText>("PlayerName", t);
		// Play calls the boost manager's Play method by name, which is how Host.StartChallenge
		// leaves the boost screen.
		PlayButton = Scenes.Add<UIButton>("Play", t);
		PlayButton.scriptWithMethodToInvoke = Boost;
		PlayButton.methodToInvoke = "Play";
	}

	public static void TokenShop() {
		Shop = Scenes.Add<GetTokensManager>("Shop");
		Transform t = Shop.transform;
		// The shop popup starts inactive, so a test can tell that the shop opened by checking it.
		Shop.mPopup = Popup("ShopPopup", t);
		Transform p = Shop.mPopup.transform;
		Shop.mSelectionObject = Scenes.Object("Selection", p);
		Shop.mLoadingObject = Scenes.Object("Loading", p);
		Shop.mErrorMessageObject = Scenes.Object("Message", p);
		Shop.mErrorMessage = Scenes.Add<SpriteText>("MessageText", Shop.mErrorMessageObject.transform);
		Shop.mSelectionScroll = Scenes.Add<UIScrollList>("List", Shop.mSelectionObject.transform);
		Shop.mSelectionMarker = Scenes.Object("Marker", p);
		Shop.mCurrentTokensText = Scenes.Add<SpriteText>("Tokens", p);
		Shop.mConfirmButton = Scenes.Button<ButtonInitiateGetTokenPurchase>("Confirm", p).gameObject;
		Shop.mTeamText = Scenes.Add<SpriteText>("Team", p);
		// The list templates are registered as engine assets under these names, each with a
		// factory that builds it.
		Shop.mNeedMoneyTemplate = Engine.Asset("NeedMoney", () => Scenes.Add<UIListItemContainer>("NeedMoney").gameObject);
		Shop.mDescriptionTemplate = Engine.Asset("Description", () => Scenes.Add<UIListItemContainer>("Description").gameObject);
		Shop.mSelectionTemplate = Engine.Asset("TokenRow", () => {
			SelectTokenHelper row = Scenes.Add<SelectTokenHelper>("TokenRow");
			row.gameObject.AddComponent<UIListItemContainer>();
			row.mTitle = Scenes.Add<SpriteText>("Title", row.transform);
			row.mTotalAmount = Scenes.Add<SpriteText>("Amount", row.transform);
			row.mPrice = Scenes.Add<SpriteText>("Price", row.transform);
			row.mButtonSelectTokenPurchase = Scenes.Button<ButtonSelectTokenPurchase>("Select", row.transform);
			return row.gameObject;
		});
	}

	public static void PlayerScreen() {
		Add(PlayersScreen = Scenes.Object("_06Players"));
		// The player screen replaces the start screen, and each of its two templates carries its
		// own index.
		Scenes.MainMenu.mStartScreen = "_06Players";
		Players = Scenes.Add<SelectPlayerManager>("Players", PlayersScreen.transform);
		Players.mPlayerTemplates = new PlayerTemplate[2];
		for (int i = 0; i < 2; ++i) {
			Players.mPlayerTemplates[i] = Scenes.Add<PlayerTemplate>("Player" + i, Players.transform);
			Players.mPlayerTemplates[i].mPlayerIndex = i;
		}
	}
}
