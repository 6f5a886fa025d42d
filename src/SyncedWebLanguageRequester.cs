/// <summary>
/// Brings the texts of the used language up to date with its file.
/// </summary>
public class SyncedWebLanguageRequester
{
	public static void Sync() {
		NeoLanguageManager.Load(NeoLanguageManager.UsedLanguage);
	}
}
