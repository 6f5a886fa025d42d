/*
 * Loads the level named by mLevel through LoadingController when its button gets the configured
 * event.
 */
using UnityEngine;

public class ButtonLoadLevel : ButtonAction
{
#region VARIABLES
	public string mLevel = "KNUK";
#endregion  VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			LoadingController.Load(this.mLevel);
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
