/*
 * Copies the current PSAnimation segment's speed into the particle system's playback speed on each
 * animation update.
 */
using UnityEngine;

public class PSParticleSpeed : PSAnimationAction
{
	// Private fields
#region Private
	private ParticleSystem mParticles = null;
#endregion

	// Awake
	void Awake()
	{
		mParticles = this.particleSystem;
	}

	// AnimationUpdate
	public override void AnimationUpdate(float time)
	{
		mParticles.playbackSpeed = Speed;
	}
}
