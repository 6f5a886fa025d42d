/*
 * Builds the menu and gameplay levels in code, wiring each object's inspector fields, and
 * registers the named assets that Resources.Load later finds. Load registers the assets and the
 * two level builders, loads the menu and runs one frame. Menu and Gameplay store the objects a
 * driver needs in static fields: Program taps PracticeButton and reads Arrows, FeedbackTexts, both
 * shot animations and the three end screens each frame. Add, Object, Button and Sound are helpers
 * that each make one new GameObject under an optional parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part: the objects of the menu and gameplay levels as the engine would load them
/// from the scenes, with their inspector fields set, and the assets Resources holds.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Used both as the menu level's registered name and as the abort button's target level, so the
	/// two always agree.
	/// </summary>
	public const string MenuLevel = "Menu";

	/// <summary>
	/// Each static below is set by the Menu or Gameplay builder as it runs, stays null until that
	/// level has been built, and is overwritten by the next build.
	/// </summary>
	public static MenuManager MainMenu;
	public static UIButton PracticeButton;
	/// <summary>
	/// Indexed by ArrowDirection value (0 Up, 1 Down, 2 Left, 3 Right), matching the casts in
	/// Program and GameLogic's test (int)a.mDirection == i.
	/// </summary>
	public static GameObject[] Arrows;
	/// <summary>
	/// One text per ResultRating value, in enum order; each object's name is the rating's name,
	/// which Program appends to the arrow's line when the text turns active.
	/// </summary>
	public static FeedbackText[] FeedbackTexts;
	public static FootballHandler Football;
	public static Animation GoalAnimation, FailAnimation;
	public static GameObject NextShotScreen, RetryScreen, SummaryScreen;
	public static UIButton NextShotButton;
	public static ScoreSummaryManager Summary;
	public static RetryController Retry;
	public static SpriteText CrowdScore;
	public static SupporterTokenFeedback[] Tokens;
	public static ExcitementLevel[] Excitement;
	public static CrowdObject[] Crowd;
	public static ButtonAbortPlay AbortButton;
	public static UIButton RetryButton, GiveUpButton, ChooseA, ChooseB;
	public static MeshRenderer AvatarRenderer;
	public static HintController Hint;
	public static ChoicePopups Choice;
	public static Popup ChoicePopup;

	/// <summary>
	/// Makes a new GameObject called name, placed under parent when one is given, and returns the T
	/// component added to it; a repeated name still gives a separate object.
	/// </summary>
	public static T Add<T>(string name, Transform parent = null) where T : Component {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Gives the object itself, for holders and screens that need no script of their own.
	/// </summary>
	public static GameObject Object(string name, Transform parent = null) {
		return Add<Transform>(name, parent).gameObject;
	}

	/// <summary>
	/// Pairs a clip time in seconds with the method an animation event calls then, e.g. Event(0.5f,
	/// "StartSetNow") for the set intro.
	/// </summary>
	public static KeyValuePair<float, string> Event(float time, string method) {
		return new KeyValuePair<float, string>(time, method);
	}

	/// <summary>A press, then a tap, as EZ GUI delivers a touch on a control.</summary>
	public static void Tap(AutoSpriteControlBase control) {
		// One POINTER_INFO is passed by ref to both calls with only evt changed, so anything the
		// press writes into it is still there for the tap.
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = POINTER_INFO.INPUT_EVENT.PRESS;
		control.OnInput(ref ptr);
		ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
		control.OnInput(ref ptr);
	}

	/// <summary>
	/// The UIButton sits on the same object as T; callers take it with GetComponent to tap it, and
	/// T is the script that reacts.
	/// </summary>
	public static T Button<T>(string name, Transform parent = null) where T : Component {
		T button = Add<T>(name, parent);
		button.gameObject.AddComponent<UIButton>();
		return button;
	}

	/// <summary>
	/// Any value other than Up, Down or Left gives right; the vectors have length 1, so Program's
	/// scale of 100 makes a 100-unit swipe.
	/// </summary>
	public static Vector3 Direction(ArrowDirection arrow) {
		return arrow == ArrowDirection.Up ? Vector3.up : arrow == ArrowDirection.Down ? Vector3.down : arrow == ArrowDirection.Left ? Vector3.left : Vector3.right;
	}

	/// <summary>Registers the assets and both levels, then loads the menu.</summary>
	public static void Load() {
		Engine.Reset();
		Assets();
		// Each level is registered by name together with the method that builds it.
		Engine.Level(MenuLevel, Menu);
		Engine.Level(GameplayControl.GameplayLevel, Gameplay);
		Application.LoadLevel(MenuLevel);
		Engine.Frame();
	}

	private static void Assets() {
		// These pose names are the ones the Avatar0 asset lists, so Avatar.Initialize can load
		// each of them from Resources by name.
		foreach (string pose in new string[] { "pose_turn", "pose_good", "pose_bad", "pose_goal", "pose_fail" }) {
			Engine.Asset(pose, () => new Texture());
		}
		// One name per pose list, so each of the avatar's texture arrays holds one texture after
		// Initialize.
		Engine.Asset("Avatar0", () => {
			Avatar avatar = Add<Avatar>("Avatar0");
			avatar.mTransitionPoseNames = new string[] { "pose_turn" };
			avatar.mGoodPoseNames = new string[] { "pose_good" };
			avatar.mBadPoseNames = new string[] { "pose_bad" };
			avatar.mFinalPoseGoalNames = new string[] { "pose_goal" };
			avatar.mFinalPoseFailNames = new string[] { "pose_fail" };
			return avatar.gameObject;
		});
		// Five fixed sets of growing length: Default 3 arrows, Qualifying 3, QuarterFinal 4,
		// SemiFinal 5, Final 6.
		Engine.Asset("ChallengeDataHandler", () => {
			ChallengeDataHandler handler = Add<ChallengeDataHandler>("ChallengeDataHandler");
			handler.mDefault = Data("Default", handler.transform, ArrowDirection.Up, ArrowDirection.Down, ArrowDirection.Left);
			handler.mQualifying = Data("Qualifying", handler.transform, ArrowDirection.Up, ArrowDirection.Right, ArrowDirection.Down);
			handler.mQuarterFinal = Data("QuarterFinal", handler.transform, ArrowDirection.Up, ArrowDirection.Right, ArrowDirection.Down, ArrowDirection.Left);
			handler.mSemiFinal = Data("SemiFinal", handler.transform, ArrowDirection.Left, ArrowDirection.Right, ArrowDirection.Up, ArrowDirection.Down, ArrowDirection.Up);
			handler.mFinal = Data("Final", handler.transform, ArrowDirection.Down, ArrowDirection.Left, ArrowDirection.Up, ArrowDirection.Right, ArrowDirection.Down, ArrowDirection.Up);
			return handler.gameObject;
		});
	}

	/// <summary>
	/// With random dispersal off, GameLogic's LStartSet keeps the order, so a set sends its arrows
	/// exactly as listed here; lifetime and dispatch delay keep GameDataSet's own values.
	/// </summary>
	private static GameDataSet Data(string name, Transform parent, params ArrowDirection[] directions) {
		GameDataSet data = Add<GameDataSet>(name, parent);
		data.mDirections = directions;
		data.mRandomArrowDispersal = false;
		return data;
	}

	public static Player Player(string name, float timing, float angle, string itemID) {
		Player player = new Player();
		player.mName = name;
		player.mTimingBonus = timing;
		player.mAngleBonus = angle;
		// Looked up through Resources, so Assets must run before Player; Load registers the assets
		// before the menu level is loaded.
		player.mAvatar = Resources.Load("Avatar0", typeof(Avatar)) as Avatar;
		player.mItemID = itemID;
		return player;
	}

	public static void Menu() {
		PlayerManager players = Add<PlayerManager>("PlayerManager");
		// Rookie has no bonuses and no item; Star has 25 for both timing and angle bonus and an
		// item ID.
		players.mPlayers = new Player[] { Player("Rookie", 0f, 0f, string.Empty), Player("Star", 25f, 25f, "5c1f0e5b8d1a4f0e9b3c2a7d6e4f8a01") };
		MenuManager menu = MainMenu = Add<MenuManager>("MenuManager");
		GameObject main = Object("_02MainMenu", menu.transform);
		menu.mScreens = new GameObject[] { main };
		// The start screen's name matches the only screen made above, and the abort button also
		// returns to this screen name.
		menu.mStartScreen = "_02MainMenu";
		// ButtonStartPractise beside this UIButton is the script that reacts when Program taps it.
		PracticeButton = Button<ButtonStartPractise>("Practice", main.transform).GetComponent<UIButton>();
	}

	public static void Gameplay() {
		Add<SoundManager>("SoundManager");
		Add<CameraController>("Camera").gameObject.AddComponent<Camera>();

		GameObject crowd = Object("Crowd");
		// Three crowd objects, the same array that CrowdExcitment.mObjects gets below.
		Crowd = new CrowdObject[3];
		for (int i = 0; i < Crowd.Length; ++i) Crowd[i] = Add<CrowdObject>("CrowdObject" + i, crowd.transform);
		CrowdExcitment excitement = Add<CrowdExcitment>("CrowdExcitment");
		excitement.mLeftLimit = Add<Transform>("Left", excitement.transform);
		// The two limits sit 20 units apart at y -5, from x -10 to x 10.
		excitement.mLeftLimit.position = new Vector3(-10f, -5f, 0f);
		excitement.mRightLimit = Add<Transform>("Right", excitement.transform);
		excitement.mRightLimit.position = new Vector3(10f, -5f, 0f);
		excitement.mDespawnHeight = Add<Transform>("Despawn", excitement.transform);
		excitement.mObjects = Crowd;

		PowerBar power = Add<PowerBar>("PowerBar");
		power.mBar = Add<UIProgressBar>("Bar", power.transform);
		AvatarHandler avatar = Add<AvatarHandler>("Avatar");
		avatar.mRenderer = AvatarRenderer = avatar.gameObject.AddComponent<MeshRenderer>();

		HintController hint = Hint = Add<HintController>("Hint");
		hint.mHintCount = 3;
		hint.mSprite = Add<SpriteText>("HintText", hint.transform);
		hint.mExclamationMark = Add<SpriteText>("Exclamation", hint.transform);

		Football = Add<FootballHandler>("Football");
		Football.mFootball = Add<Transform>("Ball", Football.transform);
		Football.mStart = Add<Transform>("BallStart", Football.transform);
		Football.mEnd = Add<Transform>("BallEnd", Football.transform);
		// The ball travels from BallStart toward BallEnd 10 units up; both axis curves are linear
		// from 0 to 1, and the scale shrinks from 1 to 0.5.
		Football.mEnd.position = new Vector3(0f, 10f, 0f);
		Football.mXCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
		Football.mYCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
		Football.mScaleCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0.5f));
		// Both shot animations live on the football's object; Program tells a goal from a miss by
		// which one is playing.
		GoalAnimation = Football.mGoalLaunchAnimation = Football.gameObject.AddComponent<Animation>();
		// The goal clip lasts 1.8 s, with the final shot effect at 1.5 s and the shake 0.05 s
		// after it.
		GoalAnimation.AddClip("anim_football_win", 1.8f, Event(1.5f, "PlayFinalShotFX"), Event(1.55f, "Screenshake"));
		FailAnimation = Football.mFailLaunchAnimation = Football.gameObject.AddComponent<Animation>();
		FailAnimation.AddClip("anim_football_fail", 1f);
		Football.mFailShotSFX = Sound("FailShot", Football.transform);
		// One FinalShotFX per FinalShotLevel, needing 0, 3, 6 and 10 points; the shake force is
		// 0.1 × (i + 1), so Normal 0.1, Good 0.2, Great 0.3, Super 0.4.
		int[] requirements = { 0, 3, 6, 10 };
		Football.mFinalShotFXs = new FinalShotFX[requirements.Length];
		for (int i = 0; i < requirements.Length; ++i) {
			FinalShotFX fx = Football.mFinalShotFXs[i] = new FinalShotFX();
			fx.mID = ((FinalShotLevel)i).ToString();
			fx.mPointsRequirement = requirements[i];
			fx.mScreenshakeForce = 0.1f * (i + 1);
			fx.mTrail = Add<TrailRenderer>("Trail" + i, Football.transform);
			fx.mParticleSystems = new ParticleSystem[] { Add<ParticleSystem>("ShotParticles" + i, Football.transform) };
			fx.mSoundEffects = new SoundEffect[0];
		}

		FeedbackHandler feedback = Add<FeedbackHandler>("Feedback");
		feedback.mMissSwipeSFX = Sound("MissSwipe", feedback.transform);
		feedback.mSupporterTokenSound = Sound("Token", feedback.transform);
		FeedbackTexts = new FeedbackText[Enum.GetValues(typeof(ResultRating)).Length];
		for (int i = 0; i < FeedbackTexts.Length; ++i) FeedbackTexts[i] = Add<FeedbackText>(((ResultRating)i).ToString(), feedback.transform);
		feedback.mFeedbackText = FeedbackTexts;
		CrowdScore = feedback.mCrowdScoreDisplay = Add<SpriteText>("CrowdScore", feedback.transform);
		feedback.mTickerGraphics = Add<Transform>("Ticker", feedback.transform);
		// The ticker scale rises from 0 to 1 halfway through the curve and falls back to 0 at its
		// end.
		feedback.mTickerScalingCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
		feedback.mSupporterTokenTarget = Add<Transform>("TokenTarget", feedback.transform);
		feedback.mSupporterTokenTarget.position = new Vector3(5f, 5f, 0f);
		Tokens = new SupporterTokenFeedback[3];
		for (int i = 0; i < Tokens.Length; ++i) Tokens[i] = Add<SupporterTokenFeedback>("Token" + i, feedback.transform);
		feedback.mSupporterTokens = Tokens;
		// Crowd excitement levels at scores 0, 2 and 4; the first gets an empty sound name, the
		// others crowd_1 and crowd_2.
		float[] levels = { 0f, 2f, 4f };
		Excitement = feedback.mExcitementLevels = new ExcitementLevel[levels.Length];
		for (int i = 0; i < levels.Length; ++i) {
			ExcitementLevel level = Excitement[i] = new ExcitementLevel();
			level.mScoreRequirement = levels[i];
			level.mParticles = new ParticleSystem[] { Add<ParticleSystem>("CrowdParticles" + i, feedback.transform) };
			level.mSound = i == 0 ? string.Empty : "crowd_" + i;
			level.mVolume = 1f;
			level.mFadeSpeed = 1f;
			level.mCheerSFX = Sound("Cheer" + i, feedback.transform);
			level.mCheerVolume = 1f;
		}

		// A second MenuManager for this level; its three screen names are the ones GameLogic opens
		// after a shot: _08NextShot, _10Retry and _09ScoreSummary.
		MenuManager menu = Add<MenuManager>("MenuManager");
		NextShotScreen = Object("_08NextShot", menu.transform);
		NextShotButton = Button<ButtonNextShot>("NextShot", NextShotScreen.transform).GetComponent<UIButton>();
		RetryScreen = Object("_10Retry", menu.transform);
		Retry = Add<RetryController>("Retry", RetryScreen.transform);
		Retry.mChallengeTitle = Add<SpriteText>("Title", Retry.transform);
		Retry.mCost0 = Add<SpriteText>("Cost0", Retry.transform);
		Retry.mCost1 = Add<SpriteText>("Cost1", Retry.transform);
		// Three shot indicators, each with its not-taken, goal and miss objects, one per shot of
		// GameLogic's default three-shot session.
		Retry.mShotIndicators = new ShotIndicatorBall[3];
		for (int i = 0; i < Retry.mShotIndicators.Length; ++i) {
			ShotIndicatorBall ball = Retry.mShotIndicators[i] = Add<ShotIndicatorBall>("Shot" + i, Retry.transform);
			ball.mNotTaken = Object("NotTaken", ball.transform);
			ball.mGoal = Object("Goal", ball.transform);
			ball.mMiss = Object("Miss", ball.transform);
		}
		RetryButton = Add<UIButton>("RetryButton", Retry.transform);
		// Both buttons call RetryController methods by name, Retry and GiveUp.
		RetryButton.scriptWithMethodToInvoke = Retry;
		RetryButton.methodToInvoke = "Retry";
		GiveUpButton = Add<UIButton>("GiveUpButton", Retry.transform);
		GiveUpButton.scriptWithMethodToInvoke = Retry;
		GiveUpButton.methodToInvoke = "GiveUp";
		Retry.mLeagueIndicator = Add<IndicateIndex>("League", Retry.transform);
		Retry.mLeagueIndicator.mObjects = new GameObject[4];
		// Four league objects, each named after the League value of its index.
		for (int i = 0; i < 4; ++i) Retry.mLeagueIndicator.mObjects[i] = Object(((League)i).ToString(), Retry.mLeagueIndicator.transform);
		SummaryScreen = Object("_09ScoreSummary", menu.transform);
		Summary = Add<ScoreSummaryManager>("Summary", SummaryScreen.transform);
		Summary.mTotalScore = Add<SpriteText>("TotalScore", Summary.transform);
		Summary.mSubTitle = Add<SpriteText>("SubTitle", Summary.transform);
		menu.mScreens = new GameObject[] { NextShotScreen, RetryScreen, SummaryScreen };

		Choice = Add<ChoicePopups>("ChoicePopups");
		// One Popup serves as both the normal and the small popup, so RequestPopup shows this
		// object whatever request.Small says.
		ChoicePopup = Choice.mPopup = Choice.mSmallPopup = Add<Popup>("ChoicePopup", Choice.transform);
		Choice.mTitle = Add<SpriteText>("Title", ChoicePopup.transform);
		Choice.mText = Add<SpriteText>("Text", ChoicePopup.transform);
		Choice.mSymbols = Object("Symbols", ChoicePopup.transform);
		Choice.mWords = Object("Words", ChoicePopup.transform);
		ChooseA = Button<ButtonABChoice>("A", ChoicePopup.transform).GetComponent<UIButton>();
		// Only A is flagged; B keeps the field's default.
		ChooseA.GetComponent<ButtonABChoice>().ChooseA = true;
		ChooseB = Button<ButtonABChoice>("B", ChoicePopup.transform).GetComponent<UIButton>();
		// Hidden at build time until a request shows it.
		ChoicePopup.gameObject.SetActive(false);
		AbortButton = Button<ButtonAbortPlay>("Abort");
		AbortButton.mLevel = MenuLevel;
		// Aborting loads the menu level and opens its main screen.
		AbortButton.mMenuScreenOnLoad = "_02MainMenu";

		GameLogic logic = Add<GameLogic>("GameLogic");
		Arrows = new GameObject[4];
		for (int i = 0; i < Arrows.Length; ++i) {
			Arrows[i] = Object(((ArrowDirection)i).ToString(), logic.transform);
			// All arrows start hidden; GameLogic shows each while an arrow of that direction is
			// live.
			Arrows[i].SetActive(false);
		}
		logic.mArrows = Arrows;
		logic.mScoreSummary = Summary;
		logic.mSetIntro = logic.gameObject.AddComponent<Animation>();
		// The intro clip is 1 s long and fires StartSetNow halfway; StartSetProxy on the same
		// object receives that event.
		logic.mSetIntro.AddClip(logic.mSetIntroName, 1f, Event(0.5f, "StartSetNow"));
		logic.gameObject.AddComponent<StartSetProxy>();
	}

	/// <summary>
	/// Each effect gets its own AudioClip, named like the effect.
	/// </summary>
	private static SoundEffect Sound(string name, Transform parent) {
		SoundEffect sound = Add<SoundEffect>(name, parent);
		sound.mSound = new AudioClip();
		sound.mSound.name = name;
		return sound;
	}
}
