/*
 * Each frame, turns off mObjectToDisable's camera whenever this object's camera is enabled too; if
 * that object has no camera, the component removes itself in Awake.
 */
using UnityEngine;

public class DisableOnEnable : MonoBehaviour {
	// Designer
#region Designer
	public GameObject mObjectToDisable	= null;
#endregion

// Private Members
#region Private Members

	private Camera mCam		= null;
	private Camera mOther	= null;
#endregion

	// Method Region
#region Methods

	// Awake
	void Awake()
	{
		mCam = this.camera;
		mOther = mObjectToDisable.camera;

		if( mOther == null )
		{
			Destroy(this);
		}
	}

	// Update
	void Update()
	{
		if( mCam.enabled && mOther.enabled )
		{
			mOther.enabled = false;
		}
	}
#endregion
}
