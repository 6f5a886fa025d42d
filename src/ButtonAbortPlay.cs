/*
 * Lets the player quit a running session. In practice mode a press aborts at once; otherwise it
 * shows a small popup with symbols, whose A choice stays and whose B choice aborts. Aborting ends
 * the session, queues mMenuScreenOnLoad for the next load, then loads mLevel.
 */
using UnityEngine;

public class ButtonAbortPlay : ButtonAction
{
#region VARIABLES
	public string mLevel;
	public string mMenuScreenOnLoad;
	
	public ChoicePopups.ChoicePopupRequest mRequest;
	
	public Transform mPopupPos;
#endregion VARIABLES

#region MONOBEHAVIOR_FUNCTIONS
	public override void Start()
	{
		base.Start();
		this.mRequest.A_Choice = Stay;
		this.mRequest.B_Choice = Abort;
		this.mRequest.Small = true;
		this.mRequest.UseSymbols = true;
	}
#endregion MONOBEHAVIOR_FUNCTIONS


#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(GameLogic.IsPractise)
			{
				Abort();
				return;
			}
			
			ChoicePopups.RequestPopup(this.mRequest);
		}
	}
	
	public void Abort()
	{
		GameLogic.SessionDone();
		
		MenuManager.GoToMenuScreenOnLoad(this.mMenuScreenOnLoad);
		
		LoadingController.Load(this.mLevel);
	}
	
	public void Stay()
	{
		
	}
#endregion EZ_INPUT_FUNCTIONS
}
