/*
 * Closes mPopup at most once per enable. OnEnable arms the flag, a matching press deactivates the
 * popup and disarms the flag, and OnDisable disarms it as well.
 */
using UnityEngine;

public class ButtonDismissToast : ButtonAction
{
#region VARIABLES
	public Popup mPopup;
	
	private bool mCanDismiss;
#endregion VARIABLES

#region MONOBEHAVIOR_FUNCTIONS
	private void OnEnable()
	{
		this.mCanDismiss = true;
	}
	
	private void OnDisable()
	{
		this.mCanDismiss = false;
	}
#endregion MONOBEHAVIOR_FUNCTIONS
	

#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton && this.mCanDismiss)
		{
			this.mPopup.Deactivate();
			
			this.mCanDismiss = false;
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
