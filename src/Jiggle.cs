/*
 * Shakes the object around its Awake-time position: every mFrequency seconds it moves to a random
 * x and y offset of up to mDistance, keeping z.
 */
using UnityEngine;

public class Jiggle : MonoBehaviour {
	// Designer
#region Designer

	public float mDistance				= 0.2f;
	public float mFrequency				= 0.05f;
#endregion

	// Private members
#region Private Members

	private Transform mTrans			= null;
	private Vector3 mPos				= Vector3.one;
	private float mTimer				= 0;

#endregion

	// Method Region
#region Methods

	// Awake
	void Awake()
	{
		mTrans = this.transform;
		mPos = mTrans.position;
	}

	// Update
	void Update()
	{
		mTimer += Time.deltaTime;
		if( mTimer >= mFrequency )
		{
			// Subtracting keeps the leftover, so a 0.07 s frame with 0.05 carries 0.02 forward.
			mTimer -= mFrequency;
			Vector3 pos = mPos;
			pos.x += Random.Range(-mDistance, mDistance);
			pos.y += Random.Range(-mDistance, mDistance);
			mTrans.position = pos;
		}
	}
#endregion
}
