/*
 * Shares an SCO_S post built from the score summary screen's labels: the total-score text fills
 * the score tag and the subtitle text fills the challenge name. Nothing is shared without a
 * manager.
 */
using UnityEngine;

using System.Collections.Generic;

public class ButtonShareToFacebookScoreSummary : ButtonShareToFacebook
{
#region VARIABLES
	public ScoreSummaryManager mManager;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(this.mManager != null)
			{
				string shareID = "SCO_S";
				
				Dictionary<string, string> tags = new Dictionary<string, string>();
				
				tags.Add("<score>", this.mManager.mTotalScore.Text);
				
				tags.Add("<challenge name>", this.mManager.mSubTitle.Text);
				
				SocialManager.ShareOnFacebook(shareID, tags);
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
