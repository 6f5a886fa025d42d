using UnityEngine;

/// <summary>
/// One sound, played through the SoundManager at mVolume or at the volume given.
/// </summary>
public class SoundEffect : MonoBehaviour {
	public AudioClip mSound;
	public float mVolume = 1f;

	public void Play() {
		Play(mVolume);
	}

	public void Play(float volume) {
		SoundManager.Play(mSound, volume, 1f);
	}
}
