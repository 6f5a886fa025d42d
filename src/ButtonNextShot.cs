/*
 * Calls GameLogic.BeginNextSet when its button gets the configured event.
 */
using UnityEngine;

public class ButtonNextShot : ButtonAction
{	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			GameLogic.BeginNextSet();
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
