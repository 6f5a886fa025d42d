/*
 * Passes mDir to the player-selection manager's ScrollLeftRight when its button gets the
 * configured event; without a manager nothing happens.
 */
using UnityEngine;

public class ButtonScrollPlayers : ButtonAction
{
#region VARIABLES
	public SelectPlayerManager mManager;
	public int mDir;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(this.mManager != null)
			{
				this.mManager.ScrollLeftRight(this.mDir);
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
