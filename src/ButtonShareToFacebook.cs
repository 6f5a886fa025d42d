/*
 * Shares the post with ID mShareID through SocialManager on a press; Update deactivates the game
 * object on the first frame it runs while active.
 */
using UnityEngine;

public class ButtonShareToFacebook : ButtonAction
{

#region VARIABLES
	public string mShareID;
#endregion VARIABLES

#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			SocialManager.ShareOnFacebook(this.mShareID);
		}
	}
#endregion EZ_INPUT_FUNCTIONS

	private void Update(){
		
		gameObject.SetActive(false);
	}	
}
