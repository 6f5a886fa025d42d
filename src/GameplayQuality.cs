using UnityEngine;

public class GameplayQuality
{
	/// <summary>Saved, so it holds after a restart. High by default.</summary>
	public static GameplayQualityLevel ResolutionQuality {
		get { return (GameplayQualityLevel)PlayerPrefs.GetInt("Quality", (int)GameplayQualityLevel.High); }
		set { PlayerPrefs.SetInt("Quality", (int)value); }
	}
}
