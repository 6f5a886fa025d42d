/*
 * Picks a challenge share post from the state of the current league's division. Winning the final
 * outright posts CHA_W with the first prize text. A top score posts CHA_TSF in the final or CHA_TS
 * elsewhere, meeting the qualifying score posts CHA_CQ, a later league posts CHA_DQ, and anything
 * else posts GENERIC. Each helper fills a tag dictionary with the floored score, the challenge
 * name and a league name or prize text.
 */
using UnityEngine;

using System.Collections.Generic;

public class ButtonShareToFacebookChallenge : ButtonShareToFacebook
{
#region VARIABLES
	public ChallengeTemplate mTemplate;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			// Needs a template with at least one round; the league index from FindCurrentLeague
			// then selects the round.
			if(this.mTemplate != null && this.mTemplate.Data.mRounds != null && this.mTemplate.Data.mRounds.Length > 0)
			{
				int league = this.mTemplate.FindCurrentLeague();
				
				ChallengeRound roundData = this.mTemplate.Data.mRounds[league];
				
				// Winner case: league 3, division status Ended, own score within 1 of the highest
				// score, and the top player's name equal to the player's display name. Example:
				// highest 120.4 and own 120.0 differ by 0.4, which is under 1.
				if(roundData.Division != null && roundData.Division.mStatus == "Ended" 
				&& System.Math.Abs(roundData.Division.mHighestScore - roundData.Division.mOwnScore) < 1
				&& roundData.Division.mHighestPlayerName == AccountHandler.DisplayName
				&& league == 3)
				{
					
					this.Winner();
					
				}
				else if(roundData.Division != null && roundData.Division.mHighestScore == roundData.Division.mOwnScore)
				{
					// Reached on exact equality of own and highest score; in league 3 the
					// final-specific post is used.
					if(league == 3)
					{
						this.TopScoreFinal();
						return;
					}
					
					this.TopScore();
				}
				else if(roundData.Division != null && roundData.Division.mOwnScore >= roundData.Division.mQualifyingScore.Score)
				{
					// Reached when this player's own score meets the qualifying score.
					this.CurrentlyQualified();
				}
				else if(league > 0)
				{
					// League above 0 without the qualifying score met now; DidQualify reports the
					// previous round's score.
					this.DidQualify();
				}
				else
				{
					SocialManager.ShareOnFacebook("GENERIC");
				}
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS

#region HELPER_FUNCTIONS
	/// <summary>
	/// Score tags are floored to whole numbers, so 87.9 becomes 87.
	/// </summary>
	private void TopScore()
	{
		string shareID = "CHA_TS";
		
		Dictionary<string, string> tags = new Dictionary<string, string>();
		
		tags.Add("<score>", System.Math.Floor(this.mTemplate.Data.mRounds[this.mTemplate.FindCurrentLeague()].Division.mOwnScore).ToString());
		
		tags.Add("<challenge name>", this.mTemplate.Data.mName);
		
		tags.Add("<league name>", this.mTemplate.Data.mRounds[this.mTemplate.FindCurrentLeague()].mName);
		
		SocialManager.ShareOnFacebook(shareID, tags);
	}
	
	
	private void CurrentlyQualified()
	{
		string shareID = "CHA_CQ";
		
		Dictionary<string, string> tags = new Dictionary<string, string>();
		
		tags.Add("<score>", System.Math.Floor(this.mTemplate.Data.mRounds[this.mTemplate.FindCurrentLeague()].Division.mOwnScore).ToString());
		
		tags.Add("<challenge name>", this.mTemplate.Data.mName);
		
		tags.Add("<league name>", this.mTemplate.Data.mRounds[this.mTemplate.FindCurrentLeague()].mName);
		
		SocialManager.ShareOnFacebook(shareID, tags);
	}
	
	/// <summary>
	/// Uses the first entry of mPrizes and sends no league name.
	/// </summary>
	private void Winner()
	{
		string shareID = "CHA_W";
		
		Dictionary<string, string> tags = new Dictionary<string, string>();
		
		tags.Add("<score>", System.Math.Floor(this.mTemplate.Data.mRounds[this.mTemplate.FindCurrentLeague()].Division.mOwnScore).ToString());
		
		tags.Add("<challenge name>", this.mTemplate.Data.mName);
		
		tags.Add("<short prize text>", this.mTemplate.Data.mPrizes[0]);
		
		SocialManager.ShareOnFacebook(shareID, tags);
	}
	
	private void TopScoreFinal()
	{
		string shareID = "CHA_TSF";
		
		Dictionary<string, string> tags = new Dictionary<string, string>();
		
		tags.Add("<score>", System.Math.Floor(this.mTemplate.Data.mRounds[this.mTemplate.FindCurrentLeague()].Division.mOwnScore).ToString());
		
		tags.Add("<challenge name>", this.mTemplate.Data.mName);
		
		tags.Add("<league name>", this.mTemplate.Data.mRounds[this.mTemplate.FindCurrentLeague()].mName);
		
		SocialManager.ShareOnFacebook(shareID, tags);
	}
	
	private void DidQualify()
	{
		string shareID = "CHA_DQ";
		
		Dictionary<string, string> tags = new Dictionary<string, string>();
		
		// Reads the round before the current one, so in league 2 the score comes from round 1.
		tags.Add("<score>", System.Math.Floor(this.mTemplate.Data.mRounds[this.mTemplate.FindCurrentLeague() -1].Division.mOwnScore).ToString());
		
		tags.Add("<challenge name>", this.mTemplate.Data.mName);
		
		tags.Add("<league name>", this.mTemplate.Data.mRounds[this.mTemplate.FindCurrentLeague()].mName);
		
		SocialManager.ShareOnFacebook(shareID, tags);
	}
#endregion HELPER_FUNCTIONS
}
