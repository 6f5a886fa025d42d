/*
 * Launches crowd objects from a fixed pool, placed along the line between two limit points. A
 * static index hands out objects in turn and wraps around, so spawning more than the pool size
 * restarts the oldest. Awake deactivates all objects, and pressing Space spawns one.
 */
using UnityEngine;

public class CrowdExcitment : MonoBehaviour {
	private static CrowdExcitment Instance = null;
	public static float DespawnY { get { return Instance.mDespawnHeight.position.y; } }

	public Transform mLeftLimit;
	public Transform mRightLimit;
	public Transform mDespawnHeight;
	public CrowdObject[] mObjects;

	private static int mNext;

	private void Awake() {
		Instance = this;
		Deactivate();
	}

	public static void Spawn(int count) {
		if (Instance == null) return;
		for (int i = 0; i < count; ++i) Spawn();
	}
	
	private static void Spawn() {
		float point = UnityEngine.Random.value;
		Vector3 position = Vector3.Lerp(Instance.mLeftLimit.position, Instance.mRightLimit.position, point);
		// Objects from the left half head right and those from the right half head left, with a
		// sideways part of 0.1 to 1 against an upward part of 1.
		Vector3 direction = new Vector3((point < 0.5f ? 1 : -1) * UnityEngine.Random.Range(0.1f, 1f), 1f, 0f).normalized;
		Instance.mObjects[mNext].Activate(position, direction);
		mNext++;
		mNext %= Instance.mObjects.Length;
	}

	public static void Deactivate() {
		for (int i = 0; i < Instance.mObjects.Length; ++i) Instance.mObjects[i].Deactivate();
	}

	private void Update() {
		if (Input.GetKeyDown(KeyCode.Space)) {
			Spawn(1);
		}
	}
}
