/*
 * Plays the PSAnimation components in mAnimations one after another: Play broadcasts PSBegin and
 * starts the first, and each finished animation's mOnDone leads to AnimationDone, which starts the
 * next, until Done calls mOnDone.
 */
using UnityEngine;
using System;

public class Cartoon : MonoBehaviour
{
	// Customised delegate
	public Action mOnDone;

	// Designer
#region Animation
	public PSAnimation[] mAnimations;
#endregion

	// Private Members
#region Private Members

	private int mCurrentAnimation;
#endregion

	// Public Members
#region Public Members

	// Play
	public void Play()
	{
		BroadcastMessage("PSBegin", SendMessageOptions.DontRequireReceiver);
		this.gameObject.SetActive(true);
		if(mAnimations.Length == 0)
		{
			Done();
			return;
		}
		mCurrentAnimation = 0;
		mAnimations[mCurrentAnimation].mOnDone += AnimationDone;
		mAnimations[mCurrentAnimation].Play();
	}
#endregion

	// Private Members
	private void AnimationDone()
	{
		// Unhooking before moving on stops a later replay of this animation from calling
		// AnimationDone a second time.
		mAnimations[mCurrentAnimation].mOnDone -= AnimationDone;
		
		mCurrentAnimation++;
		
		if(mCurrentAnimation >= mAnimations.Length)
		{
			Done();
			return;
		}

		mAnimations[mCurrentAnimation].mOnDone += AnimationDone;
		mAnimations[mCurrentAnimation].Play();
	}
	
	// Done
	private void Done()
	{
		if( mOnDone != null )
		{
			mOnDone();
		}
	}

}
