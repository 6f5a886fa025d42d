using UnityEngine;

public class VeldeRiaNotifications
{
	/// <summary>Saved, so it holds after a restart. On by default.</summary>
	public static bool WantNotifications {
		get { return PlayerPrefs.GetInt("Notifications", 1) == 1; }
		set { PlayerPrefs.SetInt("Notifications", value ? 1 : 0); }
	}
}
