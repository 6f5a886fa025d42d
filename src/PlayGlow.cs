using UnityEngine;

/// <summary>
/// The glow around the play button.
/// </summary>
public class PlayGlow : MonoBehaviour {
	private static PlayGlow Instance;

	public GameObject mGlow;

	private void Awake() {
		Instance = this;
	}

	public static void SetGlowState(bool state) {
		if (Instance != null) Instance.mGlow.SetActive(state);
	}
}
