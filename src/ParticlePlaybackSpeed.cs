/*
 * Writes mPlayBackSpeed to the particle system every frame, so Inspector changes take effect at
 * once.
 */
using UnityEngine;

public class ParticlePlaybackSpeed : MonoBehaviour
{
	// Designer
#region Designer
	public float mPlayBackSpeed = 1.0f;
#endregion

	// Private members
#region Private Members
	private ParticleSystem mParticlesystem = null;
#endregion

	void Awake()
	{
		mParticlesystem = this.GetComponent<ParticleSystem>();
	}

	void Update()
	{
		mParticlesystem.playbackSpeed = mPlayBackSpeed;
	}


}
