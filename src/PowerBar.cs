using UnityEngine;

/// <summary>
/// Static front for the scene's power bar. Each result fills its share of the bar, so a set of
/// perfect answers fills it; the shot is a goal when the bar reached mTargetPower.
/// </summary>
public class PowerBar : MonoBehaviour {
	private static PowerBar Instance;
	private static float mPower;
	private static float mStep;

	public UIProgressBar mBar;
	public float mTargetPower = 0.7f;

	public static float Value { get { return mPower; } }

	private void Awake() {
		Instance = this;
	}

	public static void Reset(int arrowCount) {
		mPower = 0f;
		mStep = arrowCount > 0 ? 1f / arrowCount : 0f;
		Instance.mBar.Value = mPower;
	}

	public static void Add(float result) {
		mPower += result * mStep;
		Instance.mBar.Value = mPower;
	}

	public static bool IsGoal() {
		return mPower >= Instance.mTargetPower;
	}
}
