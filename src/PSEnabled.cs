/*
 * Animation action that shows its object only while the animation fraction lies in [mActiveTime,
 * mInactiveTime), switching particle emission with it. A PSBegin message, which Cartoon.Play
 * broadcasts, hides it before playback.
 */
using UnityEngine;

public class PSEnabled : PSAnimationAction
{
	// Inspector
#region Inspector
	public float mActiveTime		= 0.0f;
	public float mInactiveTime		= 0.4f;
#endregion

	// Private fields
#region Private
	private GameObject mGO			= null;
	private ParticleSystem mParticles = null;
	private bool mHasParticles		= false;
#endregion

	// Awake
	void Awake()
	{
		mGO			= this.gameObject;
		mHasParticles = false;
		if( mGO.GetComponent<ParticleSystem>() != null )
		{
			mParticles = mGO.GetComponent<ParticleSystem>();
			mHasParticles = true;
		}
	}

	// PSBegin
	void PSBegin()
	{
		mGO.SetActive(false);

		if( mHasParticles )
		{
			mParticles.enableEmission = false;
		}
	}

	// AnimationUpdate
	public override void AnimationUpdate (float time)
	{
		// With the defaults 0 and 0.4, the object shows for the first 40% of the animation.
		bool active = ((time >= mActiveTime) && (time < mInactiveTime));
		// Acts only on a change, so nothing is set on frames that keep the same state.
		if( mGO.activeSelf != active )
		{
			mGO.SetActive(active);
			// Update the particles too
			if( mHasParticles )
			{
				mParticles.enableEmission = active;
			}
		}
	}
}
