using UnityEngine;

/// <summary>
/// The popup that asks for a language; it closes once one is chosen.
/// </summary>
public class LanguageChoicePopup : MonoBehaviour {
	private static LanguageChoicePopup Instance;

	public Popup mPopup;

	private void Awake() {
		Instance = this;
	}

	public static void Chose() {
		if (Instance != null) Instance.mPopup.Deactivate();
	}
}
