using UnityEngine;

/// <summary>
/// Static front over the screens of the scene, each a child object named by its screen id. At most
/// one screen shows at a time.
/// </summary>
public class MenuManager : MonoBehaviour {
	private static MenuManager Instance;
	private static string mScreenOnLoad;

	public GameObject[] mScreens;
	public string mStartScreen;

	private void Awake() {
		Instance = this;
		string screen = string.IsNullOrEmpty(mScreenOnLoad) ? mStartScreen : mScreenOnLoad;
		mScreenOnLoad = null;
		if (string.IsNullOrEmpty(screen)) ShowNoMenu();
		else GoToMenuScreen(screen);
	}

	public static void GoToMenuScreen(string screen) {
		foreach (GameObject go in Instance.mScreens) {
			go.SetActive(go.name == screen);
		}
	}

	/// <summary>
	/// The screen shows once the next level has loaded.
	/// </summary>
	public static void GoToMenuScreenOnLoad(string screen) {
		mScreenOnLoad = screen;
	}

	public static void ShowNoMenu() {
		GoToMenuScreen(null);
	}
}
