using UnityEngine;

/// <summary>
/// Counts the requests waiting for an answer. The spinning football shows while any is open.
/// </summary>
public class SpinningFootballManager : MonoBehaviour {
	private static SpinningFootballManager Instance;
	private static int mCount;

	public GameObject mSpinner;

	private void Awake() {
		Instance = this;
		Show();
	}

	public static void IncreaseSpinningFootball() {
		mCount++;
		Show();
	}

	public static void DecreaseSpinningFootball() {
		if (mCount > 0) mCount--;
		Show();
	}

	private static void Show() {
		if (Instance != null) Instance.mSpinner.SetActive(mCount > 0);
	}
}
