/*
 * Tells mChallenge to mark league mLeague when its button gets the configured event; without a
 * challenge nothing happens.
 */
using UnityEngine;

public class ButtonMarkLeague : ButtonAction
{
#region VARIABLES
	public ChallengeTemplate mChallenge;
	public int mLeague;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(this.mChallenge != null)
			{
				this.mChallenge.MarkLeague(this.mLeague);
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
