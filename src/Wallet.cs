using UnityEngine;

/// <summary>
/// The account's credits (tokens) and supporter points, saved on the device.
/// </summary>
public class Wallet
{
	public static int Credits { get { return PlayerPrefs.GetInt("Credits"); } }

	public static void SetCredits(int credits) {
		PlayerPrefs.SetInt("Credits", credits);
	}

	public static int Points {
		get { return PlayerPrefs.GetInt("Points"); }
		set { PlayerPrefs.SetInt("Points", value); }
	}
}
