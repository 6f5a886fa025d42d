using UnityEngine;

/// <summary>
/// Base for effects driven by PSAnimation. AnimationUpdate receives progress in 0..1, and Speed
/// holds the current segment's play speed.
/// </summary>
public class PSAnimationAction : MonoBehaviour
{
	// Inspector
#region Inspector
	// The name of the activity.
	public string mName;
#endregion

	protected float Speed { get; private set; }
	
	// Play Update.
	public virtual void AnimationUpdate(float time) {}

	// Set the current speed on the activity.
	public void SetCurrentSpeed( float speed ) { Speed = speed; }
}
