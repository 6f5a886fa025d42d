/*
 * Holds the object at the stored world Euler rotation on every animation update.
 */
using UnityEngine;

public class PSSetRotation : PSAnimationAction
{
	public Vector3 mRotation;
	public bool mSet = false;

	// Private Members
#region Private Members
	private Transform mTrans = null;
#endregion

	// MonoBehaviour Stream
#region MonoBehaviour
	void OnDrawGizmos()
	{
		// Ticking mSet in the editor copies the current world Euler angles into mRotation once and
		// clears the tick when the scene view draws.
		if( !mSet )
		{
			return;
		}
		mSet = false;
		mRotation = this.transform.eulerAngles;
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
		mTrans.rotation = Quaternion.Euler(mRotation);
	}


#endregion
}
