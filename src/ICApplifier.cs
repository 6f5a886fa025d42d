/// <summary>
/// Free tokens for watching an ad, through the Applifier service.
/// </summary>
public class ICApplifier
{
	public static bool Available() {
		return Applifier.canShowAds();
	}

	public static void Launch() {
		Applifier.showAd();
	}

	public static string GetUnavailableCode() {
		return "(" + Applifier.lastErrorCode + ")";
	}
}
