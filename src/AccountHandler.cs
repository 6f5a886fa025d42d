using UnityEngine;

/// <summary>
/// The account signed in on this device, as its sign-in was saved in PlayerPrefs.
/// </summary>
public class AccountHandler
{
	public static string TokenID { get { return PlayerPrefs.GetString("TokenID"); } }
	public static bool IsLoggedIn { get { return !string.IsNullOrEmpty(TokenID); } }
	public static string DisplayName { get { return PlayerPrefs.GetString("DisplayName"); } }

	public static void SignOut() {
		PlayerPrefs.DeleteKey("TokenID");
		PlayerPrefs.DeleteKey("DisplayName");
	}
}
