/*
 * Calls SplashManager.GoOfflineS when its button gets the configured event.
 */
using UnityEngine;

public class ButtonGoOffline : ButtonAction
{	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			SplashManager.GoOfflineS();
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
