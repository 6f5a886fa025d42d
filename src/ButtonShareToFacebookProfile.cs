/*
 * Shares a PRO_T post tagged with the supporter title from SupporterTitleHandler and its index as
 * a string, when its button gets the configured event.
 */
using UnityEngine;

using System.Collections.Generic;

public class ButtonShareToFacebookProfile : ButtonShareToFacebook
{
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			string shareID = "PRO_T";
			
			Dictionary<string, string> tags = new Dictionary<string, string>();
			
			tags.Add("<supporter title>", SupporterTitleHandler.GetTitle());
			
			tags.Add("<supporter title index>", SupporterTitleHandler.CurrentTitle.ToString());
			
			SocialManager.ShareOnFacebook(shareID, tags);
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
