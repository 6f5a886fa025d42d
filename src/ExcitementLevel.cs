/*
 * Holds one crowd excitement level. Activate turns particle emission on and, when a sound name is
 * set, fades that music in and plays the cheer; Deactivate turns emission off and fades the music
 * out.
 */
using UnityEngine;

[System.Serializable]
public class ExcitementLevel {
	public float mScoreRequirement;
	public ParticleSystem[] mParticles;
	public string mSound;
	public float mVolume;
	public float mFadeSpeed;
	public SoundEffect mCheerSFX;
	public float mCheerVolume;
	
	public void Activate() {
		SetParticleState(true);
		if (!string.IsNullOrEmpty(mSound)) {
			EliasMusicManager.FadeInMusic(mSound, mVolume, mFadeSpeed);
			mCheerSFX.Play(mCheerVolume);
		}
	}
	
	public void Deactivate() {
		SetParticleState(false);
		if (!string.IsNullOrEmpty(mSound)) {
			EliasMusicManager.FadeOutMusicWithSpeed(mSound, mFadeSpeed);
		}
	}
	
	private void SetParticleState(bool state) {
		for (int i = 0; i < mParticles.Length; ++i) {
			mParticles[i].enableEmission = state;
		}
	}
}
