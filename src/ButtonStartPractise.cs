/*
 * Starts a practice session with player 0 made active, an empty session ID and quarter-final
 * challenge data, when its button gets the configured event.
 */
using UnityEngine;

public class ButtonStartPractise : ButtonAction
{	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			PlayerManager.SetActivePlayer(0);
			GameplayControl.InitializeSession(string.Empty, ChallengeDataHandler.GetData(League.QuarterFinal), PlayerManager.CurrentPlayer);
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
