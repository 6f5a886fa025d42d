/// <summary>
/// Brings the texts of the used language up to date with its file.
/// </summary>
public class SyncedWebLanguageRequester
{
	public static void Sync() {
		if (NeoLanguageManager.UsedLanguage != null) NeoLanguageManager.Load(NeoLanguageManager.UsedLanguage);
	}
}
