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
				PlayerTemplate temp = this.mManager.GetSelectedPlayer();
				
				if(temp != null)
				{
					// The screen changes only when ChoosePlayer returns true.
					if(temp.ChoosePlayer())
					{
						MenuManager.GoToMenuScreen(this.mSwitchToScreenID);
					}
				}
				
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
