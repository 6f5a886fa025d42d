/*
 * Shakes every camera with this component by random x and y offsets around the position it had in
 * Awake; the shake state is static, so one call to Shake from anywhere drives them all.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	private static float mShakeTime;
	private static float mShakeForce = 0;
	private static float mForceReduction;

	private Transform mTrans;
	private Vector3 mOriginalPosition;
	
	public static void Shake(float force, float time) {
		mShakeForce = force;
		mShakeTime = time;
		// The force drops linearly to zero over the shake time: force 0.2 over 0.1 s falls by 2
		// per second.
		mForceReduction = force / time;
	}
	
	private void Awake() {
		mTrans = transform;
		mOriginalPosition = mTrans.position;
	}
	
	private void Update() {
		if (mShakeTime <= 0f) {
			return;
		}
		
		mShakeTime -= Time.deltaTime;
		mShakeForce -= mForceReduction * Time.deltaTime;
		
		if (mShakeTime > 0f) {
			mTrans.position = mOriginalPosition + new Vector3(Random.Range(-mShakeForce, mShakeForce), Random.Range(-mShakeForce, mShakeForce), 0f);
		}
		else {
			mTrans.position = mOriginalPosition;
		}
	}
}
