/*
 * Plays mParticleEffect; the private Play can be reached through Unity messages such as
 * SendMessage.
 */
using UnityEngine;

public class PlayParticleEffect : MonoBehaviour
{
	// Designer
#region Designer
	public ParticleSystem mParticleEffect = null;
#endregion

	// Public Members
#region Public Members
	/// Play
	private void Play()
	{
		mParticleEffect.Play();
	}
#endregion
}
