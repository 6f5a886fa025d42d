using UnityEngine;

/// <summary>
/// The score summary screen. GameLogic.ConfigScoreSummary fills its texts.
/// </summary>
public class ScoreSummaryManager : MonoBehaviour {
	/// <summary>The state of one shot of a session.</summary>
	public enum ShotIndicator { NotTaken, Goal, Miss }

	public SpriteText mTotalScore;
	public SpriteText mSubTitle;
}
