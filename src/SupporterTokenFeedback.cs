using UnityEngine;

/// <summary>
/// One supporter token: Launch flies it from its start to Target in mFlightTime seconds, where it
/// becomes a crowd point and waits at its start again.
/// </summary>
public class SupporterTokenFeedback : MonoBehaviour {
	public float mFlightTime = 0.5f;

	private Vector3 mStart;
	private float mTimer;

	public Transform Target { get; set; }
	public bool IsActive { get; private set; }

	private void Awake() {
		mStart = transform.position;
	}

	public void Launch() {
		IsActive = true;
		mTimer = 0f;
	}

	private void Update() {
		if (!IsActive) return;
		mTimer += Time.deltaTime;
		transform.position = Vector3.Lerp(mStart, Target.position, mTimer / mFlightTime);
		if (mTimer >= mFlightTime) {
			IsActive = false;
			transform.position = mStart;
			FeedbackHandler.IncreaseCrowdPoints(1);
		}
	}
}
