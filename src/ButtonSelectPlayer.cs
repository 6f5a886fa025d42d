/*
 * Sends the manager's selected player through ChoosePlayer and switches to mSwitchToScreenID only
 * when that returns true; a missing manager or player does nothing.
 */
using UnityEngine;

public class ButtonSelectPlayer : ButtonAction
{
#region VARIABLES
	public SelectPlayerManager mManager;
	public string mSwitchToScreenID;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction(ref POINTER_INFO ptr)
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(this.mManager != null)
			{
				PlayerTemplate template = this.mManager.GetSelectedPlayer();
				
				if(template != null)
				{
					if(template.ChoosePlayer())
					{
						MenuManager.GoToMenuScreen(this.mSwitchToScreenID);
					}
				}
				
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
