/*
 * Rotates linearly in local Euler angles from mStartRotation at fraction 0 to mEndRotation at 1;
 * for example, (0,0,0) to (0,90,0) at 0.5 gives (0,45,0).
 */
using UnityEngine;

public class PSRotator : PSAnimationAction
{
	public Vector3 mStartRotation;
	public Vector3 mEndRotation;

	// Private Members
#region Private Members
	private Transform mTrans = null;
	private Vector3 mRot;
#endregion

	// MonoBehaviour Stream
#region MonoBehaviour
	void Awake()
	{
		mTrans = this.transform;
		mRot = mTrans.localEulerAngles; 
	}
#endregion

	// PSAnimationAction implementation
#region PSAnimationAction implementation
	// Animation update.
	public override void AnimationUpdate (float time)
	{
		mRot = Vector3.Lerp(mStartRotation, mEndRotation, time);
		mTrans.localEulerAngles = mRot;
	}

#endregion
}
