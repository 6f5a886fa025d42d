using UnityEngine;

/// <summary>
/// One toggle of the boost screen: off, on, or unavailable, each shown by its own object.
/// </summary>
public class BoostPlayerButton : MonoBehaviour {
	public AutoSpriteControlBase mButton;
	public SoundEffect mToggleOn;
	public SoundEffect mToggleOff;
	public GameObject mOff;
	public GameObject mOn;
	public GameObject mUnavailable;

	public void Switch(int state) {
		mOff.SetActive(state == 0);
		mOn.SetActive(state == 1);
		mUnavailable.SetActive(state == 2);
	}
}
