/*
 * Holds the object at the stored world position on every animation update.
 */
using UnityEngine;

public class PSSetPosition : PSAnimationAction
{
	public Vector3 mPosition;
	public bool mSet = false;

	// Private Members
#region Private Members
	private Transform mTrans = null;
#endregion

	// MonoBehaviour Stream
#region MonoBehaviour
	void OnDrawGizmos()
	{
		// Ticking mSet in the editor copies the current world position into mPosition once and
		// clears the tick; OnDrawGizmos runs while the scene view draws.
		if( !mSet )
		{
			return;
		}
		mSet = false;
		mPosition = this.transform.position;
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
		mTrans.position = mPosition;
	}

#endregion
}
