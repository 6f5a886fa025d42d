/*
 * Holds one tier of final-shot effects, which FootballHandler chooses from the gathered supporter
 * points.
 */
using UnityEngine;

[System.Serializable]
public class FinalShotFX {
	public string mID;
	public int mPointsRequirement;
	public float mScreenshakeForce;
	public TrailRenderer mTrail;
	public ParticleSystem[] mParticleSystems;
	public SoundEffect[] mSoundEffects;
	
	public void PlayFX() {
		mTrail.enabled = true;
		// A 0.15 s shake with this tier's force, played alongside every listed particle system and
		// sound.
		CameraController.Shake(mScreenshakeForce, 0.15f);
		
		for (int i = 0; i < mParticleSystems.Length; ++i) {
			mParticleSystems[i].Play();
		}
		
		for (int i = 0; i < mSoundEffects.Length; ++i) {
			mSoundEffects[i].Play();
		}
	}
	
	public void Reset() {
		// Only the trail is switched off here.
		mTrail.enabled = false;
	}
}
