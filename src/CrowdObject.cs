/*
 * Animates one crowd object that flies off along a given direction, curves downward and spins
 * about z at 20 to 360 degrees per second. Activate and Deactivate switch the object and all its
 * children together.
 */
using UnityEngine;

public class CrowdObject : MonoBehaviour {
	private const float MinVelocity = 8f;
	private const float MaxVelocity = 12f;
	private const float Descent = 1f;
	private const float MinRotation = 20f;
	private const float MaxRotation = 360f;

	private GameObject[] mObjects;
	
	private Transform mTrans;
	private float mVelocity;
	private Vector3 mDirection = Vector3.down;
	private Vector3 mRotation;
	
	private void Awake() {
		mTrans = transform;
		// GetComponentsInChildren also returns this object's own transform, so SetState switches
		// the root too.
		Transform[] transforms = mTrans.GetComponentsInChildren<Transform>();
		mObjects = new GameObject[transforms.Length];
		for (int i = 0; i < mObjects.Length; ++i) mObjects[i] = transforms[i].gameObject;
	}
	
	public void Activate(Vector3 position, Vector3 direction) {
		SetState(true);
		mTrans.position = position;
		mDirection = direction.normalized;
		mVelocity = Random.Range(MinVelocity, MaxVelocity);
		mRotation = Vector3.forward * (Random.value < 0.5f ? -1 : 1) * Random.Range(MinRotation, MaxRotation);
	}
	
	public void Deactivate() {
		SetState(false);
	}
	
	private void SetState(bool state) {
		for (int i = 0; i < mObjects.Length; ++i) {
			if (mObjects[i].activeSelf != state) mObjects[i].SetActive(state);
		}
	}
	
	private void Update() {
		mTrans.position += mDirection * mVelocity * Time.deltaTime;
		// The direction is not renormalized, so the object slows and then falls faster: from
		// (0,1,0) it reaches zero after 1 s and (0,-2,0) after 3 s, twice the launch speed.
		mDirection = Vector3.MoveTowards(mDirection, Vector3.down * 2f, Descent * Time.deltaTime);
		mTrans.eulerAngles += mRotation * Time.deltaTime;
	}
}
