using System.Collections.Generic;
using System.Linq;
using Extensions.SportData;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	private static List<string> Ratings(string rating, int count, string shot) {
		List<string> lines = Enumerable.Repeat(rating, count).ToList();
		lines.Add(shot);
		return lines;
	}

	[Fact]
	public void PracticeSetRatesEachSwipeAndShoots() {
		List<string> lines = Program.PlayPracticeSet();

		Assert.Equal(new[] { "Arrow Up: Flawless", "Arrow Right: Flawless", "Arrow Down: Flawless", "Arrow Left: Flawless", "Shot: goal" }, lines);
		Assert.Same(Resources.Load("pose_goal"), Scenes.AvatarRenderer.material.mainTexture);
		Assert.True(Scenes.NextShotScreen.activeSelf);
	}

	[Fact]
	public void PracticeWithWrongOrMissingSwipesRatesOopsAndMisses() {
		Host.Start();
		Scenes.Tap(Scenes.PracticeButton);
		Engine.Frame();
		Assert.Same(PlayerManager.GetPlayer(0), BonusData.CurrentPlayer);

		List<string> lines = Program.PlaySet(arrow => arrow == ArrowDirection.Up ? Vector3.zero : Scenes.Direction(arrow) * -1f);

		Assert.Equal(new[] { "Arrow Up: Oops", "Arrow Right: Oops", "Arrow Down: Oops", "Arrow Left: Oops", "Shot: miss" }, lines);
		Assert.Contains("FailShot", Engine.PlayedSounds);
		Assert.Same(Resources.Load("pose_fail"), Scenes.AvatarRenderer.material.mainTexture);
		Assert.False(Scenes.CrowdScore.gameObject.activeSelf);
		Assert.True(Scenes.NextShotScreen.activeSelf);
	}

	[Fact]
	public void ChallengeSetLaunchesTokensAndRaisesTheCrowdAndTheShot() {
		Host.Start();
		Host.Challenge("ch1", "Cup", "Running", "Upcoming", "Upcoming", "Upcoming");
		Host.StartChallenge();

		List<string> lines = Program.PlaySet(Scenes.Direction);

		Assert.Equal(new[] { "Arrow Up: Flawless", "Arrow Right: Flawless", "Arrow Down: Flawless", "Shot: goal" }, lines);
		Assert.Equal("15", Scenes.CrowdScore.Text);
		Assert.True(Scenes.Excitement[2].mParticles[0].enableEmission);
		Assert.Contains("Cheer2", Engine.PlayedSounds);
		Assert.Equal(FinalShotLevel.Super, FootballHandler.mShotLevel);
		Assert.True(Scenes.Football.mFinalShotFXs[3].mParticleSystems[0].isPlaying);
	}
}
