/*
 * Pops a feedback label: Activate makes it grow from its start scale to (1 + mScaleIncrease) times
 * that size, shrink back and then hide itself.
 */
using UnityEngine;

public class FeedbackText : MonoBehaviour {
	public float mScaleIncrease = 1f;
	public float mLifetime = 0.35f;

	private Transform mTrans;
	private GameObject mGO;

	private Vector3 mStartScale;
	private Vector3 mEndScale;
	
	private float mTimer;
	private float mSpeed;
	
	public bool IsActive { get { return mGO.activeSelf; } }

	private void Awake() {
		mTrans = transform;
		mGO = gameObject;
		mStartScale = mTrans.localScale;
		mEndScale = mStartScale * (1f + mScaleIncrease);
		mTimer = 0f;
		// Half the lifetime goes each way: with 0.35 s the label grows for 0.175 s and shrinks for
		// 0.175 s. The speed is set in Awake, so later changes to mLifetime have no effect.
		mSpeed = 1f / mLifetime * 2f;
		mGO.SetActive(false);
	}
	
	private void Update() {
		mTimer += mSpeed * Time.deltaTime;
		if (mTimer >= 1f) {
			mTimer = 1f;
			mSpeed = -Mathf.Abs(mSpeed);
		}
		if (mTimer <= 0f) {
			mGO.SetActive(false);
		}
		
		mTrans.localScale = Vector3.Lerp(mStartScale, mEndScale, mTimer);
	}
	
	public void Activate() {
		mTimer = 0f;
		mSpeed = Mathf.Abs(mSpeed);
		mGO.SetActive(true);
	}
}
