/*
 * Tests social sharing through the posts recorded in FB.Posts: plain, profile and score-summary
 * share buttons, challenge shares chosen from the standing in the current round, and open graph
 * actions. Shares builds FeedShare templates whose message starts with the id and is followed by
 * placeholder tags. Each post's description therefore shows both which share was picked and which
 * tags were replaced. LastPost reads the description of the newest post.
 */
using System.Collections.Generic;
using com.ea.starpowerapi;
using Extensions.SportData;
using UnityEngine;
using Xunit;

public class SocialTests
{
	private static FeedShare[] Shares(params string[] ids) {
		return System.Array.ConvertAll(ids, id => new FeedShare { id = id, link = "https://example.com/" + id, linkname = "<challenge name>", caption = "<league name>", message = id + " <score> <supporter title> <supporter title index> <short prize text>", imagepath = "share.png" });
	}

	private static string LastPost() {
		return FB.Posts[FB.Posts.Count - 1]["description"];
	}

	[Fact]
	public void ShareButtonsPostTheirFeedShareWithTagsAndHideOnTheirFirstFrame() {
		Host.Start();
		// Points of 600 are what the profile share's expected "Supporter 2" tags come from.
		Wallet.Points = 600;
		ButtonShareToFacebook plain = null, profile = null, summary = null;
		Engine.Scene(() => {
			Scenes.Add<SocialManager>("Social").mFeedShares.mShares = Shares("GENERIC", "PRO_T", "SCO_S");
			plain = Scenes.Button<ButtonShareToFacebook>("Share");
			plain.mShareID = "GENERIC";
			profile = Scenes.Button<ButtonShareToFacebookProfile>("ShareProfile");
			ButtonShareToFacebookScoreSummary score = Scenes.Button<ButtonShareToFacebookScoreSummary>("ShareScore");
			score.mManager = Scenes.Add<ScoreSummaryManager>("Summary");
			score.mManager.mTotalScore = Scenes.Add<SpriteText>("Total", score.mManager.transform);
			score.mManager.mTotalScore.Text = "1 234";
			score.mManager.mSubTitle = Scenes.Add<SpriteText>("Sub", score.mManager.transform);
			score.mManager.mSubTitle.Text = "Cup";
			summary = score;
		});

		// Each button is started and then tapped in turn, so posts 0, 1 and 2 belong to plain,
		// profile and summary.
		foreach (ButtonShareToFacebook button in new[] { plain, profile, summary }) {
			button.Start();
			Scenes.Tap(button.GetComponent<UIButton>());
		}

		// The plain share leaves every tag as it is. The profile share fills the supporter tags.
		// The score summary fills the score from mTotalScore ("1 234") and the post name from
		// mSubTitle.
		Assert.Equal("GENERIC <score> <supporter title> <supporter title index> <short prize text>", FB.Posts[0]["description"]);
		Assert.Equal("https://example.com/GENERIC", FB.Posts[0]["link"]);
		Assert.Equal("PRO_T <score> Supporter 2 <short prize text>", FB.Posts[1]["description"]);
		Assert.Equal("SCO_S 1 234 <supporter title> <supporter title index> <short prize text>", FB.Posts[2]["description"]);
		Assert.Equal("Cup", FB.Posts[2]["name"]);
		// One frame later all three buttons are inactive.
		Engine.Frame();
		Assert.False(plain.gameObject.activeSelf || profile.gameObject.activeSelf || summary.gameObject.activeSelf);
	}

	[Fact]
	public void ChallengeShareFollowsTheStandingInTheCurrentRound() {
		Host.Start();
		Host.SignIn();
		ButtonShareToFacebookChallenge share = null;
		Menus.Load(Menus.ChallengeScreen, () => {
			Menus.Social.mFeedShares.mShares = Shares("GENERIC", "CHA_W", "CHA_TSF", "CHA_TS", "CHA_CQ", "CHA_DQ");
			share = Scenes.Button<ButtonShareToFacebookChallenge>("Share");
			share.mTemplate = Menus.Challenges.mChallengeTemplates[0];
		});
		// The rounds' statuses, then the scores of Fan and Rival and the qualifying score in the current round.
		object[][] cases = {
			new object[] { new[] { "Ended", "Ended", "Ended", "Ended" }, 500.0, 499.5, 0.0, "CHA_W 500 <supporter title> <supporter title index> A signed ball" },
			new object[] { new[] { "Ended", "Ended", "Ended", "Running" }, 500.0, 400.0, 0.0, "CHA_TSF 500" },
			new object[] { new[] { "Ended", "Running" }, 500.0, 400.0, 0.0, "CHA_TS 500" },
			new object[] { new[] { "Ended", "Running" }, 400.0, 900.0, 300.0, "CHA_CQ 400" },
			new object[] { new[] { "Ended", "Running" }, 200.0, 900.0, 300.0, "CHA_DQ 250" },
			new object[] { new[] { "Running" }, 200.0, 900.0, 300.0, "GENERIC" },
		};
		// Each case clears the challenges and rebuilds "Cup" with the given round statuses. All
		// ended with Fan ahead gives CHA_W with the prize text; a running fourth round gives
		// CHA_TSF and a running second round CHA_TS. Fan below Rival but at or above the
		// qualifying 300 gives CHA_CQ. Fan at 200 gives CHA_DQ showing 250, which was recorded in
		// round 0. A single running round falls back to GENERIC.
		foreach (object[] c in cases) {
			StarPowerServer.Current.Challenges.Clear();
			Challenge cup = Host.Challenge("ch1", "Cup", (string[])c[0]);
			cup.Rounds[0].Division.Record("Fan", 250);
			Round current = cup.Rounds[cup.Rounds.Count - 1];
			current.Division.Record("Fan", (double)c[1]);
			current.Division.Record("Rival", (double)c[2]);
			current.Division.QualifyingScore = (double)c[3];
			// Forces the updater to pick up the new challenge data on the frame that follows,
			// before the tap.
			ChallengeUpdater.ForceUpdateAllOnNextCheck();
			Engine.Frame();
			// Reactivated every iteration because the frame above may hide it, as share buttons do
			// after their first frame in the previous test.
			share.gameObject.SetActive(true);

			Scenes.Tap(share.GetComponent<UIButton>());

			Assert.StartsWith((string)c[4], LastPost());
		}
	}

	[Fact]
	public void OpenGraphActionsFollowTheTeamAndPostThenGoOn() {
		Host.Start();
		Menus.Load();
		List<string> done = new List<string>();

		// The team is set before acting. With SLALRITO the league action posts to me/qualify with
		// notaleague.php and keeps "score=3" as parameters. With MELBEBEX it posts to
		// me/qualify_for with qualify.php.
		TeamCentralControl.Team = Team.SLALRITO;
		OpenGraphCentral.ActOnLeague(OGC.Qualify, "g1", 7, "score=3", () => done.Add("league"));
		TeamCentralControl.Team = Team.MELBEBEX;
		OpenGraphCentral.ActOnLeague(OGC.Qualify, "g1", 0, string.Empty, () => done.Add("qualify"));
		OpenGraphCentral.ActOnPrize(OGC.Win, "g1", string.Empty, () => done.Add("prize"));
		OpenGraphCentral.ActOnPlayer(OGC.Unlock, "p1", string.Empty, () => done.Add("player"));
		OpenGraphCentral.ActOnTitle(OGC.Gain, 3, string.Empty, () => done.Add("title"));
		OpenGraphCentral.ActOnPackage(OGC.Receive, "pack", string.Empty, () => done.Add("package"));

		// Every callback has run once, in call order, before the assertions.
		Assert.Equal(new[] { "league", "qualify", "prize", "player", "title", "package" }, done);
		Assert.Equal(new[] { "me/qualify", "me/qualify_for", "me/win", "me/unlock", "me/gain", "me/receive" }, FB.Posts.ConvertAll(p => p["path"]));
		// Leagues and prizes go under challenges/g1, the player under players, title 3 as
		// title3.php, and the package under packages.
		Assert.EndsWith("/4321/challenges/g1/notaleague.php", FB.Posts[0]["league"]);
		Assert.Equal("score=3", FB.Posts[0]["parameters"]);
		Assert.EndsWith("/4321/challenges/g1/qualify.php", FB.Posts[1]["league"]);
		Assert.EndsWith("/4321/challenges/g1/prize.php", FB.Posts[2]["prize"]);
		Assert.EndsWith("/4321/players/p1.php", FB.Posts[3]["player"]);
		Assert.EndsWith("/4321/titles/title3.php", FB.Posts[4]["title"]);
		Assert.EndsWith("/4321/packages/pack.php", FB.Posts[5]["package"]);
	}
}
