/*
 * Moves the football along a path from start to end and starts the goal or miss launch animation.
 * Path progress from 0 to 1 maps through separate curves to the x and y positions between the two
 * end points and to the scale, while rotation grows linearly to mFinalRotation. The final-shot
 * effect tier is chosen from the crowd points gathered in FeedbackHandler and kept in the static
 * mShotLevel.
 */
using UnityEngine;

public class FootballHandler : MonoBehaviour {
	private static FootballHandler Instance;
	
	public Transform mFootball;
	public Transform mStart;
	public Transform mEnd;
	public AnimationCurve mXCurve;
	public AnimationCurve mYCurve;
	public AnimationCurve mScaleCurve;
	public float mFinalRotation = 720f;
	
	public Animation mGoalLaunchAnimation;
	public Animation mFailLaunchAnimation;
	public SoundEffect mFailShotSFX;

	public FinalShotFX[] mFinalShotFXs;
	public static FinalShotLevel mShotLevel { get; private set; }
	private Vector3 mOriginalScale;
	
	private float mPosition;
	
	private bool mGoal;
	private int fxIndex;
	
	private void Awake() {
		Instance = this;
		mOriginalScale = mFootball.localScale;
		Reset();
	}

	public static void Reset() {
		if (Instance != null) {
			for (int i = 0; i < Instance.mFinalShotFXs.Length; ++i) {
				Instance.mFinalShotFXs[i].Reset();
			}
			
			if (Instance.mGoalLaunchAnimation.isPlaying) Instance.mGoalLaunchAnimation.Stop();
			if (Instance.mFailLaunchAnimation.isPlaying) Instance.mFailLaunchAnimation.Stop();
			
			// After both animations are stopped, the ball is put back at the start of the path.
			Instance.LUpdatePosition(0f);
		}
	}
	
	public static void UpdatePosition(float position) {
		if (Instance != null) Instance.LUpdatePosition(position);
	}
	
	private void LUpdatePosition(float position) {
		mPosition = position;
		Vector3 pos = Vector3.zero;
		pos.x = Mathf.Lerp(mStart.position.x, mEnd.position.x, mXCurve.Evaluate(mPosition));
		pos.y = Mathf.Lerp(mStart.position.y, mEnd.position.y, mYCurve.Evaluate(mPosition));
		mFootball.position = pos;
		
		Vector3 rot = Vector3.zero;
		// At the default 720, progress 0.5 gives 360 degrees.
		rot.z = Mathf.Lerp(0f, mFinalRotation, mPosition);
		mFootball.eulerAngles = rot;

		mFootball.localScale = mOriginalScale * mScaleCurve.Evaluate(mPosition);
	}

	public static void Launch(bool goal) {
		if (Instance != null) {
			Instance.mGoal = goal;
			Instance.LaunchSoon();
		}
	}
	
	private void LaunchSoon() {
		// Invoke calls the parameterless Launch by name after 0.2 s, which uses the result stored
		// in mGoal.
		Invoke("Launch", 0.2f);
	}
	
	private void Launch() {
		if (mGoal) {
			mGoalLaunchAnimation.Play("anim_football_win");
		}
		else {
			mFailLaunchAnimation.Play("anim_football_fail");
			mFailShotSFX.Play();
		}
	}
	
	private void PlayFinalShotFX() {
		mShotLevel = (FinalShotLevel)CheckSupporterPointsValue();
		// The tier index doubles as the FinalShotLevel value, so the effect array and that enum
		// must share one order.
		mFinalShotFXs[(int)mShotLevel].PlayFX();
	}
	
	private void Screenshake() {
		CameraController.Shake(0.2f, 0.1f);
	}
	
	private int CheckSupporterPointsValue() {
		fxIndex = 0;
		DebugManager.Log ("fxIndex base is: " + fxIndex);
		
		// The loop stops at index 1, so tier 0 is chosen whenever no higher requirement is met,
		// whatever its own requirement. With requirements 0, 5 and 10, seven points pick tier 1.
		for(int i = mFinalShotFXs.Length - 1; i > 0; i--)
		{
			DebugManager.Log ("fxIndex has decreased to: " + fxIndex + " mPointsRequirement is: " + mFinalShotFXs[i].mPointsRequirement + " and GatheredPoints are: " + FeedbackHandler.GatheredPoints);
			if(FeedbackHandler.GatheredPoints >= mFinalShotFXs[i].mPointsRequirement)
			{
				fxIndex = i;
				break;
			}
		}
		DebugManager.Log ("fxIndex will return as: " + fxIndex);
		return fxIndex;
	}
}
