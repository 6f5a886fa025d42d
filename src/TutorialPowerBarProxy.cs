using UnityEngine;

/// <summary>
/// The private IncreaseBar forwards to the linked bar's IncreasePower, for callers that use Unity
/// messages.
/// </summary>
public class TutorialPowerBarProxy : MonoBehaviour {
	// Designer
#region Designer
	public TutorialPowerBar mTutorialPowerBar = null;
#endregion

	// Public Members
#region Public Members
	private void IncreaseBar()
	{
		mTutorialPowerBar.IncreasePower();
	}
#endregion
}
