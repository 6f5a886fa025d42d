/*
 * Holds the object at the stored local scale on every animation update.
 */
using UnityEngine;

public class PSSetScale : PSAnimationAction
{
	public Vector3 mScale;
	public bool mSet = false;

	// Private Members
#region Private Members
	private Transform mTrans = null;
#endregion

	// MonoBehaviour Stream
#region MonoBehaviour
	void OnDrawGizmos()
	{
		// Ticking mSet in the editor copies the current local scale into mScale once and clears
		// the tick when the scene view draws.
		if( !mSet )
		{
			return;
		}
		mSet = false;
		mScale = this.transform.localScale;
	}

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
		mTrans.localScale = mScale;
	}

#endregion
}
