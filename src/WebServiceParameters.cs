/// <summary>
/// Values the requests and screens share.
/// </summary>
public class WebServiceParameters
{
	public const string Version = "1.0";
	public const string FacebookDefaultLink = "https://www.facebook.com/";
	public const string FacebookAndroidLink = "fb://page";
	public const string FacebookIOSLink = "fb://profile";
	/// <summary>The store adds this to each product title; the shop leaves it out.</summary>
	public const string RemoveFromIAPTitle = "(Football Tokens)";

	public static bool Online = true;
	public static string CurrentlySelectedChallengeID;
	public static double Form;
}
