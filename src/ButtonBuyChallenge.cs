/*
 * When its button gets the configured event, asks the challenge-selection manager to buy a
 * challenge; without a manager nothing happens.
 */
using UnityEngine;

public class ButtonBuyChallenge : ButtonAction
{
#region VARIABLES
	public SelectChallengeManager mManager;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(this.mManager != null)
			{
				this.mManager.BuyChallenge();
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
