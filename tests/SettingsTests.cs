/*
 * Tests the settings menus: game flags, language buttons, scrolling pages, the profile and small
 * status displays. Each test builds its components inside Menus.Load, taps UIButtons, and checks
 * which objects are shown and which shared values are set. The game-settings test loads the menu a
 * second time to show that the saved choices come back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	/// <summary>
	/// Returns the on object and then the off object, named name plus "On" and name plus "Off".
	/// </summary>
	private static GameObject[] Pair(Transform parent, string name) {
		return new[] { Scenes.Object(name + "On", parent), Scenes.Object(name + "Off", parent) };
	}

	[Fact]
	public void GameSettingsShowAndSaveEachFlag() {
		Host.Start();
		ChangeGameSettingsManager settings = null;
		UIButton button = null;
		// Kept in a variable so both loads run the same builder; the captured fields then point to
		// the second load's objects.
		System.Action part = () => {
			Scenes.Add<CartoonPlayer>("Cartoons").mDebug = false;
			settings = Scenes.Add<ChangeGameSettingsManager>("GameSettings");
			Transform t = settings.transform;
			// Pairs are joined in the order cartoons, how-to-play, SFX, music, quality,
			// notifications, so p[2k] is the on object and p[2k+1] the off one; for quality that
			// means high, then low.
			GameObject[] p = Pair(t, "Cartoons").Concat(Pair(t, "HowToPlay")).Concat(Pair(t, "SFX")).Concat(Pair(t, "Music")).Concat(Pair(t, "Quality")).Concat(Pair(t, "Notifications")).ToArray();
			settings.mCartoonsOn = p[0]; settings.mCartoonsOff = p[1]; settings.mHowToPlayOn = p[2]; settings.mHowToPlayOff = p[3];
			settings.mSFXOn = p[4]; settings.mSFXOff = p[5]; settings.mMusicOn = p[6]; settings.mMusicOff = p[7];
			settings.mQualityHigh = p[8]; settings.mQualityLow = p[9]; settings.mNotificationsOn = p[10]; settings.mNotificationsOff = p[11];
			button = Scenes.Add<UIButton>("Setting", t);
			button.scriptWithMethodToInvoke = settings;
		};
		Menus.Load(part);
		Assert.True(settings.mCartoonsOn.activeSelf && settings.mSFXOn.activeSelf && settings.mQualityHigh.activeSelf && !settings.mNotificationsOff.activeSelf);

		// Each setter is invoked by name through the one button, switching every setting off or to
		// low.
		foreach (string setter in new[] { "SetCartoonsOff", "SetHowToPlayOff", "SetSFXOff", "SetMusicOff", "SetQualityLow", "SetNotificationsOff" }) {
			button.methodToInvoke = setter;
			Scenes.Tap(button);
		}
		Assert.True(settings.mCartoonsOff.activeSelf && !settings.mCartoonsOn.activeSelf && settings.mQualityLow.activeSelf);
		// A fresh load builds new objects, so the asserts below pass only if the off choices were
		// saved and read back.
		Menus.Load(part);
		Engine.Frame();

		Assert.False(CartoonPlayer.CartoonEnabled || GameplayTutorial.TutorialEnabled || EliasMusicManager.MusicEnabled || VeldeRiaNotifications.WantNotifications);
		Assert.True(SoundManager.Mute);
		Assert.Equal(GameplayQualityLevel.Low, GameplayQuality.ResolutionQuality);
		GameObject[] shown = { settings.mCartoonsOff, settings.mHowToPlayOff, settings.mSFXOff, settings.mMusicOff, settings.mQualityLow, settings.mNotificationsOff };
		GameObject[] hidden = { settings.mCartoonsOn, settings.mHowToPlayOn, settings.mSFXOn, settings.mMusicOn, settings.mQualityHigh, settings.mNotificationsOn };
		Assert.True(shown.All(o => o.activeSelf) && hidden.All(o => !o.activeSelf));
		button.methodToInvoke = "SetSFXOn";
		Scenes.Tap(button);
		Assert.False(SoundManager.Mute);
	}

	[Fact]
	public void LanguageButtonsLoadTheLanguageAndRefreshTheTexts() {
		Host.Start();
		// Five languages are available while the menu builds, so five buttons are made; the list
		// shrinks to two only after the load.
		TeamCentralControl.AvailableLanguages = new[] { "English", "Swedish", "A", "B", "C" };
		PlayerPrefs.SetString("Language", "Swedish");
		LanguageSettingsManager manager = null;
		LanguageSettingButton alone = null;
		SpriteText tagged = null;
		LanguageChoicePopup choice = null;
		Menus.Load(() => {
			LanguageSettingButton prefab = Engine.Asset("LanguageButton", () => {
				LanguageSettingButton b = Scenes.Add<LanguageSettingButton>("LanguageButton");
				b.mSelected = Scenes.Object("Selected", b.transform);
				b.mNotSelected = Scenes.Object("NotSelected", b.transform);
				UIButton click = b.gameObject.AddComponent<UIButton>();
				click.scriptWithMethodToInvoke = b;
				click.methodToInvoke = "Click";
				return b;
			});
			manager = Scenes.Add<LanguageSettingsManager>("Languages");
			manager.mLanguageButtonPrefab = prefab;
			manager.mButtonsRoot = Scenes.Object("Root", manager.transform).transform;
			// With these values the expected layout puts four buttons per row at x -3, -1, 1 and
			// 3, spaced 2 apart around 0, and the fifth alone at x 0 one row lower, at y -2.
			manager.mMaxHorizontal = 8f;
			manager.mVerticalSpacing = 2f;
			// A copy of the prefab outside the manager, fixed to Swedish and used later to switch
			// back.
			alone = (LanguageSettingButton)Object.Instantiate(prefab);
			alone.SetLanguage("Swedish");
			tagged = Scenes.Add<SpriteText>("Tagged");
			tagged.gameObject.AddComponent<TextGetTag>().mTag = "MESSAGE_SHOP_UNAVAILABLE";
			// The scale follows 20 over the text length: the English text has 36 characters, which
			// gives about 0.55556, checked to five places.
			tagged.gameObject.AddComponent<FitSpriteTextFontSize>().mMaxCharacters = 20;
			choice = Scenes.Add<LanguageChoicePopup>("LanguageChoice");
			choice.mPopup = Menus.Popup("ChoicePopup", choice.transform);
		});
		LanguageSettingButton[] buttons = manager.mButtonsRoot.GetComponentsInChildren<LanguageSettingButton>();
		TeamCentralControl.AvailableLanguages = new[] { "English", "Swedish" };

		Assert.Equal(new[] { "English", "Swedish", "A", "B", "C" }, buttons.Select(b => b.name));
		Assert.Equal(new[] { -3f, -1f, 1f, 3f, 0f }, buttons.Select(b => b.transform.localPosition.x));
		Assert.Equal(-2f, buttons[4].transform.localPosition.y);
		// The saved Swedish preference marks the second button as selected on load.
		Assert.True(buttons[1].mSelected.activeSelf && buttons[0].mNotSelected.activeSelf);

		Scenes.Tap(buttons[0].GetComponent<UIButton>());
		Assert.Equal("English", NeoLanguageManager.UsedLanguage);
		Assert.Equal("The shop is not available right now.", tagged.Text);
		Assert.Equal(20f / tagged.Text.Length, tagged.transform.localScale.x, 5);
		Assert.True(buttons[0].mSelected.activeSelf && buttons[1].mNotSelected.activeSelf);

		// The standalone Swedish button switches the language, retranslates the tagged text and
		// closes the open choice popup.
		PopupManager.PolitePopup(choice.mPopup);
		Scenes.Tap(alone.GetComponent<UIButton>());
		Assert.Equal("Swedish", NeoLanguageManager.UsedLanguage);
		Assert.Equal("Butiken är inte tillgänglig just nu.", tagged.Text);
		Assert.False(choice.mPopup.mGO.activeSelf);
	}

	[Fact]
	public void SettingsPagesScrollWithTheirArrowsAndBlockades() {
		Host.Start();
		SettingsManager settings = null;
		ButtonScrollListItem right = null, left = null;
		ButtonMakeScrollListScrollToItem first = null;
		SettingsArrowManager arrows = null;
		SettingsBlockadeManager blockade = null;
		Menus.Load(() => {
			settings = Scenes.Add<SettingsManager>("Settings");
			settings.mSettingsScrollList = Scenes.Add<UIScrollList>("List", settings.transform);
			settings.mSettingsScrollList.viewableArea = new Vector2(10f, 5f);
			settings.mAccountSettingsContainer = Scenes.Add<UIListItemContainer>("Account").gameObject;
			settings.mGameSettingsContainer = Scenes.Add<UIListItemContainer>("Game").gameObject;
			settings.mLanguageSettingsContainer = Scenes.Add<UIListItemContainer>("Language").gameObject;
			settings.mLeftButton = (left = Scenes.Button<ButtonScrollListItem>("Left", settings.transform)).gameObject;
			settings.mRightButton = (right = Scenes.Button<ButtonScrollListItem>("Right", settings.transform)).gameObject;
			left.mUIScrollList = right.mUIScrollList = settings.mSettingsScrollList;
			left.mDir = -1;
			right.mDir = 1;
			first = Scenes.Button<ButtonMakeScrollListScrollToItem>("First");
			first.mScrollList = settings.mSettingsScrollList;
			first.mSceneListItem = settings.mAccountSettingsContainer.GetComponent<UIListItemContainer>();
			GameObject[] pages = { settings.mAccountSettingsContainer, settings.mGameSettingsContainer, settings.mLanguageSettingsContainer };
			arrows = Scenes.Add<SettingsArrowManager>("Arrows");
			arrows.mScreens = pages.Select(p => p.transform).ToArray();
			arrows.mScreenArrows = pages.Select(p => new ScreenArrowGroup { mArrows = new[] { Scenes.Object("Arrow", p.transform) } }).ToArray();
			blockade = Scenes.Add<SettingsBlockadeManager>("Blockade");
			blockade.mScrollTrans = settings.mSettingsScrollList.transform;
			blockade.mObjects = pages.Select(p => Scenes.Object("Blocker", p.transform)).ToArray();
		});
		// After one frame the three pages are the list's scene items; on the first page the left
		// arrow is hidden.
		Engine.Frame();
		Assert.Equal(3, settings.mSettingsScrollList.sceneItems.Length);
		Assert.True(!settings.mLeftButton.activeSelf && settings.mRightButton.activeSelf);

		// Right snaps to item 1 and shows both arrows. After a frame, page 1's arrow group is on
		// and page 0's is off, while page 1's blocker is off and page 0's is on.
		Scenes.Tap(right.GetComponent<UIButton>());
		Assert.Equal(1, settings.mSettingsScrollList.SnappedItem.Index);
		Assert.True(settings.mLeftButton.activeSelf && settings.mRightButton.activeSelf);
		Engine.Frame();
		Assert.True(arrows.mScreenArrows[1].mArrows[0].activeSelf && !arrows.mScreenArrows[0].mArrows[0].activeSelf);
		Assert.True(!blockade.mObjects[1].activeSelf && blockade.mObjects[0].activeSelf);
		// A second tap on right reaches the last page and hides the right arrow.
		Scenes.Tap(right.GetComponent<UIButton>());
		Assert.True(settings.mLeftButton.activeSelf && !settings.mRightButton.activeSelf);

		Scenes.Tap(first.GetComponent<UIButton>());
		Assert.Equal(0, settings.mSettingsScrollList.SnappedItem.Index);
		// Adding the component is expected to pull the list back to item 0 within 0.2 seconds,
		// despite the instant scroll to item 2.
		settings.mSettingsScrollList.gameObject.AddComponent<ScrollToInitialItemOnEnable>();
		settings.mSettingsScrollList.ScrollToItem(2, 0f);
		Engine.Run(0.2f);
		Assert.Equal(0, settings.mSettingsScrollList.SnappedItem.Index);
	}

	[Fact]
	public void ProfileShowsTheAccountTitleAndHighscores() {
		Host.Start();
		Host.SignIn();
		// 2500 points are expected to give the title "Ultra" and light icon 3 of the five.
		Wallet.Points = 2500;
		// Each saved highscore is one line holding a score, a competition name and a date
		// separated by tabs; only two lines are stored.
		PlayerPrefs.SetString("Highscores", "12345\tCup\t2026-12-01\n900\tShield\t2026-11-30\n");
		ProfileMenuManager profile = null;
		Menus.Load(() => {
			profile = Scenes.Add<ProfileMenuManager>("Profile");
			profile.mNameDisplay = Scenes.Add<SpriteText>("Name", profile.transform);
			profile.mSupporterTitle = Scenes.Add<SpriteText>("Title", profile.transform);
			profile.mSupporterTitleIcons = Enumerable.Range(0, 5).Select(i => Scenes.Object("Icon" + i, profile.transform)).ToArray();
			Transform[] roots = new Transform[3];
			for (int r = 0; r < 3; ++r) {
				roots[r] = Scenes.Object("Root" + r, profile.transform).transform;
				// Children are added from Score9 down to Score0, so the asserts find texts by name
				// rather than by child order.
				for (int i = 9; i >= 0; --i) Scenes.Add<SpriteText>("Score" + i, roots[r]).Text = "-";
			}
			profile.mScoreRoot = roots[0];
			profile.mCompetitionNameRoot = roots[1];
			profile.mDateRoot = roots[2];
		});

		Assert.Equal("Fan", profile.mNameDisplay.Text);
		Assert.Equal("Ultra", profile.mSupporterTitle.Text);
		Assert.Equal(new[] { false, false, false, true, false }, profile.mSupporterTitleIcons.Select(i => i.activeSelf));
		SpriteText[] scores = profile.mScoreRoot.GetComponentsInChildren<SpriteText>();
		// Scores show a space between the thousands, so 12345 appears as "12 345"; Score2 keeps
		// its "-" because only two highscores exist.
		Assert.Equal("12 345", scores.First(s => s.name == "Score0").Text);
		Assert.Equal("Shield", profile.mCompetitionNameRoot.GetComponentsInChildren<SpriteText>().First(s => s.name == "Score1").Text);
		Assert.Equal("-", scores.First(s => s.name == "Score2").Text);
	}

	[Fact]
	public void SmallDisplaysFollowVersionTeamPlayerAndIndex() {
		Host.Start();
		PlayerPrefs.SetInt("LastUsedPlayer", 1);
		Texture star = Engine.Asset("player_star", () => new Texture());
		VersionNumber version = null;
		GameObject slalrito = null;
		SwitchPlayerTexture texture = null;
		IndicateIndex index = null;
		// STAGING holds only during the load, yet the "s" in "1.2s" stays after the switch to
		// LIVE, so the version text is set at load.
		TeamCentralControl.AppStatus = AppStatus.STAGING;
		Menus.Load(() => {
			version = Scenes.Add<VersionNumber>("Version");
			version.mSpriteText = Scenes.Add<SpriteText>("VersionText", version.transform);
			version.mStorage = Scenes.Add<VersionStorage>("Storage", version.transform);
			version.mStorage.mVersion = "1.2";
			slalrito = Scenes.Add<TeamDependentAsset>("Slalrito").gameObject;
			slalrito.GetComponent<TeamDependentAsset>().SelectedTeam = Team.SLALRITO;
			texture = Scenes.Add<SwitchPlayerTexture>("PlayerTexture");
			texture.gameObject.AddComponent<MeshRenderer>();
			// With LastUsedPlayer at 1 the second name applies, and the renderer must show the
			// very texture registered as "player_star".
			texture.mTextureNames = new[] { "player_rookie", "player_star" };
			index = Scenes.Add<IndicateIndex>("Index");
			index.mObjects = Enumerable.Range(0, 3).Select(i => Scenes.Object("Dot" + i, index.transform)).ToArray();
		});
		TeamCentralControl.AppStatus = AppStatus.LIVE;
		// Index 9 is past the three dots, and the expected result lights only the last dot.
		index.Indicate(9);

		Assert.Equal("1.2s", version.mSpriteText.Text);
		// The SLALRITO asset is expected to be hidden for the current team.
		Assert.False(slalrito.activeSelf);
		Assert.Same(star, texture.renderer.material.mainTexture);
		Assert.Equal(new[] { false, false, true }, index.mObjects.Select(o => o.activeSelf));
	}
}
