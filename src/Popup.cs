using UnityEngine;

/// <summary>
/// A popup is its own object: shown by PopupManager, closed by Deactivate.
/// </summary>
public class Popup : MonoBehaviour {
	public GameObject mGO { get { return gameObject; } }

	public void Deactivate() {
		mGO.SetActive(false);
		PopupManager.Closed(this);
	}
}
