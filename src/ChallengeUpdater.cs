/*
 * Polls the server for challenges on a countdown and copies them into the select manager's
 * templates, one per index. ReadChallenge turns each server dictionary into ChallengeData, casting
 * every field to its expected type.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the challenge templates from the server when enabled and then every mCheckInterval
/// seconds. Templates beyond the server's challenges are left without a challenge.
/// </summary>
public class ChallengeUpdater : MonoBehaviour {
	/// <summary>
	/// Static, so any updater sees the request; the first one to check clears it.
	/// </summary>
	private static bool mForceUpdateAll;

	public SelectChallengeManager mManager;
	public float mCheckInterval = 60f;

	private float mTimer;

	public static void ForceUpdateAllOnNextCheck() {
		mForceUpdateAll = true;
	}

	private void OnEnable() {
		// A zero timer makes the first Update after enabling fetch at once.
		mTimer = 0f;
	}

	private void Update() {
		mTimer -= Time.deltaTime;
		// With an interval of 60, a fetch runs on the first frame, then again once 60 s of frame
		// time have counted down; a forced update skips the wait.
		if (mTimer > 0f && !mForceUpdateAll) return;
		mTimer = mCheckInterval;
		mForceUpdateAll = false;

		WebResult result = WebServices.GetChallenges();
		// The timer is already reset, so after a failure templates keep their old data until the
		// next check.
		if (!result.Success) return;
		List<object> challenges = (List<object>)result.Data["Challenges"];
		for (int i = 0; i < mManager.mChallengeTemplates.Length; ++i) {
			if (i >= challenges.Count) {
				mManager.mChallengeTemplates[i].SetData(null, null, false);
				continue;
			}
			Dictionary<string, object> challenge = (Dictionary<string, object>)challenges[i];
			mManager.mChallengeTemplates[i].SetData((string)challenge["ChallengeId"], ReadChallenge(challenge), (bool)challenge["Owned"]);
		}
	}

	private static ChallengeData ReadChallenge(Dictionary<string, object> challenge) {
		ChallengeData data = new ChallengeData();
		data.mName = (string)challenge["Name"];
		List<object> prizes = (List<object>)challenge["Prizes"];
		data.mPrizes = prizes.ConvertAll(p => (string)p).ToArray();
		List<object> rounds = (List<object>)challenge["Rounds"];
		data.mRounds = new ChallengeRound[rounds.Count];
		for (int i = 0; i < rounds.Count; ++i) {
			Dictionary<string, object> round = (Dictionary<string, object>)rounds[i];
			Dictionary<string, object> division = (Dictionary<string, object>)round["Division"];
			data.mRounds[i] = new ChallengeRound();
			data.mRounds[i].mName = (string)round["Name"];
			data.mRounds[i].Division = new ChallengeDivision();
			data.mRounds[i].Division.mStatus = (string)division["Status"];
			// Parsed through ToString, so the number works whatever numeric type the parsed data
			// holds.
			data.mRounds[i].Division.mHighestScore = double.Parse(division["HighestScore"].ToString());
			data.mRounds[i].Division.mOwnScore = double.Parse(division["OwnScore"].ToString());
			data.mRounds[i].Division.mHighestPlayerName = (string)division["HighestPlayerName"];
			data.mRounds[i].Division.mQualifyingScore = new QualifyingScore();
			data.mRounds[i].Division.mQualifyingScore.Score = double.Parse(division["QualifyingScore"].ToString());
		}
		return data;
	}
}
