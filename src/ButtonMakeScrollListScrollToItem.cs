/*
 * Scrolls a UIScrollList to an item over mTime seconds, either from a button press or through a
 * direct call to ScrollToItem. An item set in mListItem is used in preference to the scene
 * container; with no list or no item, nothing happens.
 */
using UnityEngine;

public class ButtonMakeScrollListScrollToItem : ButtonAction
{
#region VARIABLES
	public UIScrollList mScrollList;

	public UIListItemContainer mSceneListItem;
	public IUIListObject mListItem;
	public float mTime;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(this.mScrollList != null)
			{
				if(this.mListItem != null)
				{
					this.mScrollList.ScrollToItem(this.mListItem, this.mTime);
				}
				else if(this.mSceneListItem != null)
				{
					this.mScrollList.ScrollToItem(this.mSceneListItem, this.mTime);
				}
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS

	/// <summary>
	/// Same lookup as InputAction without the event check, for callers outside the input system.
	/// </summary>
	public void ScrollToItem()
	{
		if(this.mScrollList != null)
			{
				if(this.mListItem != null)
				{
					this.mScrollList.ScrollToItem(this.mListItem, this.mTime);
				}
				else if(this.mSceneListItem != null)
				{
					this.mScrollList.ScrollToItem(this.mSceneListItem, this.mTime);
				}
			}
	}
}
