/*
 * Moves a scroll list mDir items away from its snapped item over 0.2 seconds, then records the new
 * index as the selected setting and refreshes the settings list.
 */
using System;
using UnityEngine;

public class ButtonScrollListItem : ButtonAction
{
#region VARIABLES
	public UIScrollList mUIScrollList;
	public int mDir;
	private int mBasePos = 0;
	
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(this.mUIScrollList != null)
			{
				// Example: snapped index 3 with mDir -1 scrolls to and selects index 2; the index
				// is passed on unclamped.
				mBasePos = this.mUIScrollList.SnappedItem.Index;
				
				mBasePos += mDir;
				
				this.mUIScrollList.ScrollToItem(mBasePos,.2f);
		
				SettingsManager.SetSelectedItem(mBasePos);

				mBasePos = 0;
				
				SettingsManager.UpdateList();
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS
	
}
