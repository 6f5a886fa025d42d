/*
 * Activates only the object at the clamped index in mObjects and reapplies the last choice shortly
 * after each enable.
 */
using UnityEngine;

public class IndicateIndex : MonoBehaviour {
	
	public GameObject[] mObjects;
	
	int mIndicate;
	
	public void Indicate(int index) {
		
		int selected = Mathf.Clamp(index, 0, mObjects.Length - 1);
		
		for (int i = 0; i < mObjects.Length; ++i) {
			mObjects[i].SetActive(i == selected);
		}
		
		mIndicate = selected;
	}
	
	void WhenEnabled() {
		Indicate(mIndicate);
	}
	
	void OnEnable() {
		Invoke("WhenEnabled", 1e-05f);
	}
	
}
