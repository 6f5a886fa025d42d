using UnityEngine;

public class GameplayTutorial
{
	/// <summary>Saved, so it holds after a restart. On by default.</summary>
	public static bool TutorialEnabled {
		get { return PlayerPrefs.GetInt("TutorialOn", 1) == 1; }
		set { PlayerPrefs.SetInt("TutorialOn", value ? 1 : 0); }
	}
}
