using UnityEngine;

/// <summary>
/// Shows one shot's state: exactly one of its three objects is active.
/// </summary>
public class ShotIndicatorBall : MonoBehaviour {
	public GameObject mNotTaken;
	public GameObject mGoal;
	public GameObject mMiss;

	public void Change(ScoreSummaryManager.ShotIndicator state) {
		mNotTaken.SetActive(state == ScoreSummaryManager.ShotIndicator.NotTaken);
		mGoal.SetActive(state == ScoreSummaryManager.ShotIndicator.Goal);
		mMiss.SetActive(state == ScoreSummaryManager.ShotIndicator.Miss);
	}
}
