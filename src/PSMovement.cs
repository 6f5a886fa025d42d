/*
 * Sets one local position axis from mMovement at the animation fraction and leaves the other two
 * axes as they are.
 */
using UnityEngine;

public class PSMovement : PSAnimationAction
{
	public AnimationCurve mMovement;
	public PSAxis mAxis;

	// Private Members
#region Private Members
	private Transform mTrans = null;
	private Vector3 mPos;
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
		// The current position is read each call so only the chosen axis is overwritten; an mAxis
		// other than X, Y or Z leaves the position unchanged.
		mPos = mTrans.localPosition;
		switch( mAxis )
		{
			case PSAxis.X: mPos.x = mMovement.Evaluate(time); break;
			case PSAxis.Y: mPos.y = mMovement.Evaluate(time); break;
			case PSAxis.Z: mPos.z = mMovement.Evaluate(time); break;
		}
		mTrans.localPosition = mPos;
	}

#endregion
}
