/*
 * Restarts this object's particle system each time the object is enabled, and removes itself in
 * Awake when there is none.
 */
using UnityEngine;

public class ParticleOnEnable : MonoBehaviour {
	// Private Members
#region Private Members
	private ParticleSystem mParticles	= null;
#endregion

	// Awake
	void Awake()
	{
		mParticles = this.particleSystem;
		if( mParticles == null )
		{
			Destroy(this);
		}
	}

	// OnEnable
	void OnEnable()
	{
		if( mParticles != null )
		{
			mParticles.Play();
		}
	}
}
