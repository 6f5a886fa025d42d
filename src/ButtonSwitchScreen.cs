/*
 * Switches menu screens on a press, testing cases in order. With mCheckOnline set and the game
 * offline or without network, it goes to the offline screen. Otherwise it queues mScreenID for the
 * next load, or calls ShowNoMenu, or forces a challenge update if asked, switches to mScreenID and
 * turns the glow off.
 */
using UnityEngine;

public class ButtonSwitchScreen : ButtonAction
{
#region VARIABLES
	public string mScreenID;
	public bool mOnNextLoad;
	public bool mCheckOnline;
	public string mOfflineScreenID;
	public bool mShowNoMenu;
	public bool mForceChallengesUpdate;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if((this.mCheckOnline && !WebServiceParameters.Online) || (this.mCheckOnline && (Application.internetReachability == NetworkReachability.NotReachable)))
			{
				MenuManager.GoToMenuScreen(this.mOfflineScreenID);
			}
			else if(this.mOnNextLoad)
			{
				MenuManager.GoToMenuScreenOnLoad(this.mScreenID);
			}
			else if(this.mShowNoMenu)
			{
				MenuManager.ShowNoMenu();
			}
			else
			{
				if(this.mForceChallengesUpdate)
				{
					ChallengeUpdater.ForceUpdateAllOnNextCheck();
				}
				
				MenuManager.GoToMenuScreen(this.mScreenID);
				
				PlayGlow.SetGlowState(false);
			}
		}
	}
#endregion  EZ_INPUT_FUNCTIONS
}
