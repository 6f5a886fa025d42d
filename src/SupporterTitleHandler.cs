/// <summary>
/// The supporter title that the account's points have earned.
/// </summary>
public class SupporterTitleHandler
{
	/// <summary>The points each title needs, in ascending order.</summary>
	private static readonly int[] mRequirements = { 0, 100, 500, 2000, 10000 };

	public static int CurrentTitle {
		get {
			int title = 0;
			for (int i = 0; i < mRequirements.Length; ++i) {
				if (Wallet.Points >= mRequirements[i]) title = i;
			}
			return title;
		}
	}

	public static string GetTitle() {
		return NeoLanguageManager.Get("SUPPORTER_TITLE_" + CurrentTitle);
	}
}
