/*
 * Scales the object's Awake-time local scale by mScaling at the animation fraction; a curve value
 * of 2 doubles every axis and 0 collapses it.
 */
using UnityEngine;

public class PSScaling : PSAnimationAction
{
	public AnimationCurve mScaling;

	// Private Members
#region Private Members
	private Vector3 mScale;
	private Transform mTrans = null;
#endregion

	// MonoBehaviour Stream
#region MonoBehaviour
	void Awake()
	{
		mTrans = this.transform;
		mScale = mTrans.localScale;
	}
#endregion

	// PSAnimationAction implementation
#region PSAnimationAction implementation
	// Animation update.
	public override void AnimationUpdate (float time)
	{
		mTrans.localScale = mScale * mScaling.Evaluate(time);
	}

#endregion
}
