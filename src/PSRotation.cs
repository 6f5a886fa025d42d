/*
 * Sets one world Euler angle from mMovement at the animation fraction and keeps the other two.
 */
using UnityEngine;

public class PSRotation : PSAnimationAction
{
	public AnimationCurve mMovement;
	public PSAxis mAxis;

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
	}
#endregion

	// PSAnimationAction implementation
#region PSAnimationAction implementation
	// Animation update.
	public override void AnimationUpdate (float time)
	{
		// Unity returns eulerAngles in the 0 to 360 range, so the kept axes may read back as other
		// but equivalent angles.
		mRot = mTrans.eulerAngles;
		switch( mAxis )
		{
			case PSAxis.X: mRot.x = mMovement.Evaluate(time); break;
			case PSAxis.Y: mRot.y = mMovement.Evaluate(time); break;
			case PSAxis.Z: mRot.z = mMovement.Evaluate(time); break;
		}
		mTrans.eulerAngles = mRot;
	}

#endregion
}
