/*
 * Deactivates mPopup when its button gets the configured event; mPopup must be assigned.
 */
using UnityEngine;

public class ButtonDismissPopup : ButtonAction
{
#region VARIABLES
	public Popup mPopup;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			this.mPopup.Deactivate();
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
