/*
 * Drives the gameplay scene end to end through the test helpers. Each test resets the shared
 * engine, server and wallet with Host.Start, then reaches a set by tapping the practice button or
 * through Host.StartChallenge. It plays the set with Program.PlaySet, whose argument turns each
 * arrow into a swipe vector, and checks the returned rating lines and the scene, wallet and server
 * state that follow. Between sets a test advances a frame and taps the next-shot button.
 */
using System.Collections.Generic;
using System.Linq;
using Extensions.SportData;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	/// <summary>
	/// Builds count copies of one rating followed by the shot line, so ("Arrow Up: Good", 2, "Shot:
	/// goal") gives three lines.
	/// </summary>
	private static List<string> Ratings(string rating, int count, string shot) {
		List<string> lines = Enumerable.Repeat(rating, count).ToList();
		lines.Add(shot);
		return lines;
	}

	[Fact]
	public void PracticeSetRatesEachSwipeAndShoots() {
		List<string> lines = Program.PlayPracticeSet();

		Assert.Equal(new[] { "Arrow Up: Flawless", "Arrow Right: Flawless", "Arrow Down: Flawless", "Arrow Left: Flawless", "Shot: goal" }, lines);
		// Assert.Same checks identity, so the avatar must show the very texture that
		// Resources.Load returns for the goal pose.
		Assert.Same(Resources.Load("pose_goal"), Scenes.AvatarRenderer.material.mainTexture);
		Assert.True(Scenes.NextShotScreen.activeSelf);
	}

	[Fact]
	public void PracticeWithWrongOrMissingSwipesRatesOopsAndMisses() {
		Host.Start();
		Scenes.Tap(Scenes.PracticeButton);
		Engine.Frame();
		Assert.Same(PlayerManager.GetPlayer(0), BonusData.CurrentPlayer);

		// Up gets a zero vector and every other arrow gets its own direction reversed; both the
		// empty swipe and the backwards swipes rate Oops, and the shot misses.
		List<string> lines = Program.PlaySet(arrow => arrow == ArrowDirection.Up ? Vector3.zero : Scenes.Direction(arrow) * -1f);

		Assert.Equal(new[] { "Arrow Up: Oops", "Arrow Right: Oops", "Arrow Down: Oops", "Arrow Left: Oops", "Shot: miss" }, lines);
		Assert.Contains("FailShot", Engine.PlayedSounds);
		Assert.Same(Resources.Load("pose_fail"), Scenes.AvatarRenderer.material.mainTexture);
		Assert.False(Scenes.CrowdScore.gameObject.activeSelf);
		Assert.True(Scenes.NextShotScreen.activeSelf);
	}

	[Fact]
	public void RandomDispersalSendsTheSetsArrowsInAnotherOrder() {
		Host.Start();
		GameDataSet data = ChallengeDataHandler.GetData(League.QuarterFinal);
		// The flag is set on the QuarterFinal data that practice plays here, and it is cleared
		// before the asserts so a failing assert does not leave it on.
		data.mRandomArrowDispersal = true;
		Scenes.Tap(Scenes.PracticeButton);
		Engine.Frame();

		List<string> lines = Program.PlaySet(Scenes.Direction);
		data.mRandomArrowDispersal = false;

		Assert.NotEqual(new[] { "Arrow Up: Flawless", "Arrow Right: Flawless", "Arrow Down: Flawless", "Arrow Left: Flawless", "Shot: goal" }, lines);
		// Sorted, the expected lines run Down, Left, Right, Up and then the shot, because the
		// strings compare in that order. So the same ratings and goal must all be present, while
		// the NotEqual above shows that their order changed.
		Assert.Equal(new[] { "Arrow Down: Flawless", "Arrow Left: Flawless", "Arrow Right: Flawless", "Arrow Up: Flawless", "Shot: goal" }, lines.OrderBy(l => l));
	}

	[Fact]
	public void ChallengeSetLaunchesTokensAndRaisesTheCrowdAndTheShot() {
		Host.Start();
		Host.Challenge("ch1", "Cup", "Running", "Upcoming", "Upcoming", "Upcoming");
		// Runs while the gameplay level is built and gives every supporter token a 3 second flight
		// time.
		Host.StartChallenge(null, () => { foreach (SupporterTokenFeedback token in Scenes.Tokens) token.mFlightTime = 3f; });

		List<string> lines = Program.PlaySet(Scenes.Direction);

		// This set has three arrows, one fewer than the practice set, and its 17 points light
		// excitement effect 2 and final-shot effect 3.
		Assert.Equal(new[] { "Arrow Up: Flawless", "Arrow Right: Flawless", "Arrow Down: Flawless", "Shot: goal" }, lines);
		Assert.Equal("17", Scenes.CrowdScore.Text);
		Assert.True(Scenes.Excitement[2].mParticles[0].enableEmission);
		Assert.Contains("Cheer2", Engine.PlayedSounds);
		Assert.Equal(FinalShotLevel.Super, FootballHandler.mShotLevel);
		Assert.True(Scenes.Football.mFinalShotFXs[3].mParticleSystems[0].isPlaying);
	}

	[Fact]
	public void NextSetsRunToTheSessionEndThatIsReportedAndSummarised() {
		Host.Start();
		Challenge cup = Host.Challenge("ch1", "Cup", "Running", "Upcoming", "Upcoming", "Upcoming");
		Host.StartChallenge();

		// Sums the crowd score after each set; the wallet must end with this sum, while the
		// summary and the server hold the 900 total.
		int points = 0;
		for (int set = 0; set < 3; ++set) {
			// Each later set needs a frame and a tap on the next-shot button, and it starts with
			// the crowd score at 0 and the combo strictly between 0 and 1.
			if (set > 0) {
				Engine.Frame();
				Scenes.Tap(Scenes.NextShotButton);
				Assert.False(Scenes.NextShotScreen.activeSelf);
				Assert.Equal("0", Scenes.CrowdScore.Text);
				Assert.True(ComboCalculator.ComboValue > 0 && ComboCalculator.ComboValue < 1);
			}
			Program.PlaySet(Scenes.Direction);
			points += int.Parse(Scenes.CrowdScore.Text);
		}

		Assert.True(Scenes.SummaryScreen.activeSelf);
		Assert.Equal("900", Scenes.Summary.mTotalScore.Text);
		Assert.Equal("Cup", Scenes.Summary.mSubTitle.Text);
		Assert.Equal(900, cup.Rounds[0].Division.Scores["Fan"]);
		Assert.Equal(900, HighscoreHandler.GetHighscores()[0].mScore);
		Assert.Equal(points, Wallet.Points);
		Assert.Contains(Scenes.Hint.mSprite.Text, new[] { NeoLanguageManager.Get("HINT_0"), NeoLanguageManager.Get("HINT_1"), NeoLanguageManager.Get("HINT_2") });
	}

	[Fact]
	public void MissInAChallengeOffersARetryThatReplaysTheSetOrEnds() {
		Host.Start();
		// Host.Start gives the account 100 credits, so one paid retry at 30 leaves 70.
		Host.Sell(Host.RetryItem, 30);
		Host.Challenge("ch1", "Cup", "Running", "Running", "Upcoming", "Upcoming");
		Host.StartChallenge();
		Program.PlaySet(Scenes.Direction);
		int kept = int.Parse(Scenes.CrowdScore.Text);
		Engine.Frame();
		Scenes.Tap(Scenes.NextShotButton);

		// All-zero swipes make this second set miss, which opens the retry screen.
		Program.PlaySet(arrow => Vector3.zero);

		Assert.True(Scenes.RetryScreen.activeSelf);
		Engine.Frame();
		Assert.Equal("Cup", Scenes.Retry.mChallengeTitle.Text);
		Assert.Equal("30", Scenes.Retry.mCost1.Text);
		// Indicator 1 is this second set; QuarterFinal is the second round, which is Running here.
		Assert.True(Scenes.Retry.mShotIndicators[1].mMiss.activeSelf);
		Assert.True(Scenes.Retry.mLeagueIndicator.mObjects[(int)League.QuarterFinal].activeSelf);

		Scenes.Tap(Scenes.RetryButton);
		// The button is tapped twice, yet the credits fall by one price only: 100 - 30 = 70.
		Scenes.Tap(Scenes.RetryButton);
		Engine.Frame();
		Assert.Equal(70, Wallet.Credits);
		Assert.False(Scenes.RetryScreen.activeSelf);
		// The retried set starts from the points kept at the last goal, which the wallet has already.
		Assert.Equal(kept.ToString(), Scenes.CrowdScore.Text);
		Assert.Equal(new[] { "Arrow Up: Flawless", "Arrow Right: Flawless", "Arrow Down: Flawless", "Arrow Left: Flawless", "Shot: goal" }, Program.PlaySet(Scenes.Direction));
		int points = int.Parse(Scenes.CrowdScore.Text);

		Engine.Frame();
		Scenes.Tap(Scenes.NextShotButton);
		Program.PlaySet(arrow => Vector3.zero);
		// Giving up after a second miss ends at the summary, with the wallet holding exactly the
		// retried goal set's score.
		Scenes.Tap(Scenes.GiveUpButton);
		Assert.True(Scenes.SummaryScreen.activeSelf);
		Assert.Equal(points, Wallet.Points);
	}

	[Fact]
	public void RetryWithTooFewCreditsOpensTheTokenShop() {
		Host.Start();
		Host.Account.Credits = 10;
		Host.Sell(Host.RetryItem, 30);
		Host.Challenge("ch1", "Cup", "Running");
		// The shop is built into the gameplay level, so a retry costing 30 against 10 credits
		// opens the shop and charges nothing.
		Host.StartChallenge(null, Menus.TokenShop);
		Program.PlaySet(arrow => Vector3.zero);
		Engine.Frame();

		Scenes.Tap(Scenes.RetryButton);

		Assert.True(Menus.Shop.mPopup.mGO.activeSelf);
		Assert.Equal(10, Wallet.Credits);
	}

	[Fact]
	public void AbortAsksInAChallengeAndEndsAtOnceInPractice() {
		Host.Start();
		Challenge cup = Host.Challenge("ch1", "Cup", "Running");
		Host.StartChallenge();
		Program.PlaySet(Scenes.Direction);

		// In a challenge, abort asks first: choice A closes the popup and stays in gameplay, while
		// choice B returns to the menu and reports the 300 points scored so far.
		Scenes.Tap(Scenes.AbortButton.GetComponent<UIButton>());
		Assert.True(Scenes.ChoicePopup.mGO.activeSelf);
		Engine.Frame();
		Scenes.Tap(Scenes.ChooseA);
		Assert.False(Scenes.ChoicePopup.mGO.activeSelf);
		Assert.Equal(GameplayControl.GameplayLevel, Application.loadedLevelName);

		Scenes.Tap(Scenes.AbortButton.GetComponent<UIButton>());
		Scenes.Tap(Scenes.ChooseB);
		Engine.Frame();
		Assert.Equal(Scenes.MenuLevel, Application.loadedLevelName);
		Assert.Equal(300, cup.Rounds[0].Division.Scores["Fan"]);

		// In practice, abort goes straight back to the menu level with no popup.
		Scenes.Tap(Scenes.PracticeButton);
		Engine.Frame();
		Engine.Frame();
		Scenes.Tap(Scenes.AbortButton.GetComponent<UIButton>());
		Engine.Frame();
		Assert.Equal(Scenes.MenuLevel, Application.loadedLevelName);
	}

	[Fact]
	public void CrowdObjectsLaunchOnSpaceRoundRobinAndGoAwayOnANewSet() {
		Program.PlayPracticeSet();

		// Each Space press followed by a frame launches the next crowd object, and four presses
		// are expected to launch all of them.
		for (int i = 0; i < 4; ++i) {
			Engine.PressKey(KeyCode.Space);
			Engine.Frame();
		}

		Assert.True(Scenes.Crowd.All(c => c.gameObject.activeSelf));
		Assert.InRange(Scenes.Crowd[0].transform.position.x, -10f, 10f);
		Engine.Frame();
		Scenes.Tap(Scenes.NextShotButton);
		// Once the next set starts, one second of running is enough for every crowd object to be
		// gone.
		Engine.Run(1f);
		Assert.True(Scenes.Crowd.All(c => !c.gameObject.activeSelf));
	}

	[Fact]
	public void BoughtBonusesRaiseTheResultsAndShowInTheGame() {
		Host.Start();
		Host.Account.Form = 0.5;
		Host.Sell("b32908f00f0c41a489fde2e96c669171", 10);
		Host.Sell("8b8fb1b665af41f9842515220853f65d", 10);
		Host.Challenge("ch1", "Cup", "Running");
		BonusDisplayHandler display = null;
		Host.StartChallenge(() => {
			// Buttons 2 and 3 are Shoes and Laces in the order Menus.BoostPicker builds them, so
			// the drink and bar stay unbought and the form bar shows the account's 0.5.
			Scenes.Tap(Menus.BoostButtons[2].mButton);
			Scenes.Tap(Menus.BoostButtons[3].mButton);
		}, () => {
			display = Scenes.Add<BonusDisplayHandler>("Bonuses");
			display.mHasDrink = Scenes.Object("HasDrink", display.transform);
			display.mNotDrink = Scenes.Object("NotDrink", display.transform);
			display.mHasBar = Scenes.Object("HasBar", display.transform);
			display.mNotBar = Scenes.Object("NotBar", display.transform);
			display.mHasShoes = Scenes.Object("HasShoes", display.transform);
			display.mNotShoes = Scenes.Object("NotShoes", display.transform);
			display.mHasLaces = Scenes.Object("HasLaces", display.transform);
			display.mNotLaces = Scenes.Object("NotLaces", display.transform);
			display.mForm = Scenes.Add<UIProgressBar>("Form", display.transform);
		});

		// Along the arrow this swipe would rate OK (0.55); the angle bonus of 0.2 lifts it to Good.
		List<string> lines = Program.PlaySet(arrow => Scenes.Direction(arrow) * 0.55f + new Vector3(Scenes.Direction(arrow).y, Scenes.Direction(arrow).x, 0f) * 0.835f);

		Assert.Equal("Arrow Up: Good", lines[0]);
		Assert.True(display.mHasShoes.activeSelf && display.mHasLaces.activeSelf && display.mNotDrink.activeSelf && display.mNotBar.activeSelf);
		Assert.False(display.mNotShoes.activeSelf || display.mHasDrink.activeSelf);
		Assert.Equal(0.5f, display.mForm.Value);
	}
}
