/// <summary>
/// The challenge last started from the menu.
/// </summary>
public class CachedChallenge
{
	public static string recentlyPlayedChallenge;
}
