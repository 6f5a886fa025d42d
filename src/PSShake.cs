/*
 * Between fractions mShakeBegin and mShakeEnd, moves the object to a random x/y offset of up to
 * mShakeForce around its Awake-time world position each time mShakeFrequency of animation fraction
 * passes; outside that window it goes back to the original position.
 */
using UnityEngine;

public class PSShake : PSAnimationAction
{
	// Designer
#region Designer
	public float mShakeForce	= 1.5f;
	public float mShakeFrequency = 0.01f;
	public float mShakeBegin	= 0.1f;
	public float mShakeEnd		= 0.3f;
#endregion

	// Private Members
#region Private Members
	private float mPrevTime		= 0;
	private float mTimer		= 0;
	private Transform mTrans	= null;
	private Vector3 mOriginalPosition = Vector3.one;
#endregion

	// MonoBehaviour
#region MonoBehaviour
	void Awake()
	{
		mTrans = this.transform;
		mOriginalPosition = mTrans.position;
	}
#endregion
	

	// PSAnimationAction implementation
#region PSAnimationAction implementation
	// Animation update.
	public override void AnimationUpdate (float time)
	{
		if( time < mShakeBegin )
		{
			mTrans.position = mOriginalPosition;
			return;
		}
		if( time >= mShakeEnd)
		{
			mTrans.position = mOriginalPosition;
			return;
		}
		// A time lower than the last one means playback started again, so both counters reset.
		if( mPrevTime > time )
		{
			mTimer = 0.0f;
			mPrevTime = 0.0f;
		}
		// mTimer counts animation fraction, not seconds: at 0.01 a new offset comes about every 1%
		// of the animation.
		mTimer += time - mPrevTime;
		if( mTimer >= mShakeFrequency )
		{
			mTimer -= mShakeFrequency;
			Vector2 v = Random.insideUnitCircle * mShakeForce;
			mTrans.position = mOriginalPosition + new Vector3(v.x, v.y, 0.0f);
		}
		mPrevTime = time;
	}

#endregion
}
