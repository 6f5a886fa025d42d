/*
 * Gives the arrow data set for each league from a prefab loaded once from Resources under the name
 * ChallengeDataHandler and cached in a static field.
 */
using UnityEngine;

public class ChallengeDataHandler : MonoBehaviour {
	private static ChallengeDataHandler Instance = null;
	
	public GameDataSet mDefault;
	public GameDataSet mQualifying;
	public GameDataSet mQuarterFinal;
	public GameDataSet mSemiFinal;
	public GameDataSet mFinal;
	
	private static void Load() {
		if (Instance != null) return;
		Instance = (Resources.Load("ChallengeDataHandler") as GameObject).GetComponent<ChallengeDataHandler>();
	}
	
	public static GameDataSet GetDefaultData() {
		Load();
		return Instance.mDefault;
	}
	
	public static GameDataSet GetData(League league) {
		Load();
		switch (league) {
			case League.Qualifying: return Instance.mQualifying;
			case League.QuarterFinal: return Instance.mQuarterFinal;
			case League.SemiFinal: return Instance.mSemiFinal;
			case League.Final: return Instance.mFinal;
			// Any league without its own case falls back to the default set.
			default: return Instance.mDefault;
		}
	}
}
