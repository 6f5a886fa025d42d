using UnityEngine;

/// <summary>
/// One challenge card of the menu. ChallengeUpdater fills it from the server.
/// </summary>
public class ChallengeTemplate : MonoBehaviour {
	public SpriteText mChallengeTitle;
	/// <summary>The standing of the marked round.</summary>
	public SpriteText mLeagueName;
	public SpriteText mOwnScore;
	public SpriteText mHighestScore;

	public string ChallengeID { get; private set; }
	public ChallengeData Data { get; private set; }
	public bool Owned { get; set; }

	/// <summary>
	/// The highest own score of any round.
	/// </summary>
	public double CurrentPersonalBest {
		get {
			double best = 0;
			foreach (ChallengeRound round in Data.mRounds) {
				if (round.Division.mOwnScore > best) best = round.Division.mOwnScore;
			}
			return best;
		}
	}

	public void SetData(string challengeID, ChallengeData data, bool owned) {
		ChallengeID = challengeID;
		Data = data;
		Owned = owned;
		mChallengeTitle.Text = data == null ? string.Empty : data.mName;
		if (data != null) MarkLeague(FindCurrentLeague());
	}

	/// <summary>
	/// The last round that has begun: the round the player is in.
	/// </summary>
	public int FindCurrentLeague() {
		int league = 0;
		for (int i = 0; i < Data.mRounds.Length; ++i) {
			if (Data.mRounds[i].Division.mStatus != "Upcoming") league = i;
		}
		return league;
	}

	public void MarkLeague(int league) {
		ChallengeRound round = Data.mRounds[league];
		mLeagueName.Text = round.mName;
		mOwnScore.Text = NumberStringFormat.Format((int)round.Division.mOwnScore);
		mHighestScore.Text = NumberStringFormat.Format((int)round.Division.mHighestScore);
	}
}
