/*
 * Calls GetTokensManager.ShowGetTokens when its button gets the configured event.
 */
using UnityEngine;

public class ButtonShowGetTokens : ButtonAction
{
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			GetTokensManager.ShowGetTokens();
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
