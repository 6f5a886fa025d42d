/// <summary>
/// Goes offline, so requests fail at once, and shows the main menu.
/// </summary>
public class SplashManager
{
	public static void GoOfflineS() {
		WebServiceParameters.Online = false;
		MenuManager.GoToMenuScreen("_02MainMenu");
	}
}
