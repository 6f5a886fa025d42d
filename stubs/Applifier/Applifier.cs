// Stand-in for the Applifier ad service (not the service itself): no ad is available unless a
// test's own call to MakeAdAvailable makes one.
public static class Applifier
{
	private static bool mAdReady;

	/// <summary>The code of the last reason an ad could not be shown.</summary>
	public static int lastErrorCode { get; private set; }

	public static void MakeAdAvailable() { mAdReady = true; }

	public static bool canShowAds() {
		if (!mAdReady) lastErrorCode = 3;
		return mAdReady;
	}

	public static void showAd() { mAdReady = false; }
}
