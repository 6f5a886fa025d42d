/// <summary>
/// A challenge as the server gives it: its name, its rounds in league order, and its prizes.
/// </summary>
public class ChallengeData
{
	public string mName;
	public ChallengeRound[] mRounds;
	public string[] mPrizes;
}

public class ChallengeRound
{
	public string mName;
	public ChallengeDivision Division;
}

/// <summary>
/// The player's division in one round: its status ("Upcoming", "Running" or "Ended") and scores.
/// </summary>
public class ChallengeDivision
{
	public string mStatus;
	public double mHighestScore;
	public double mOwnScore;
	public string mHighestPlayerName;
	public QualifyingScore mQualifyingScore;
}

public class QualifyingScore
{
	public double Score;
}
