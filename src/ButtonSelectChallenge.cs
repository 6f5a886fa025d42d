/*
 * Starts the selected challenge. A press sends a logged-out player to the sign-up screen.
 * Otherwise it stores the challenge's ID, name, league and personal best in shared static state
 * and calls WebServices.StartGame. Update polls that request: on success it reads the form,
 * session ID and active items from the reply, updates the players and switches screen; on failure
 * HandleError picks a screen or popup. Check runs on enable and about once a second, and hides the
 * collider and renderers while the manager reports the no-challenge ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonSelectChallenge : ButtonAction
{
#region VARIABLES
	public SelectChallengeManager mManager;
	public string mSwitchToScreenID;
	
	public string mSignUpID;
	public Popup mWrongVersionPopup;
	
	private Collider mCollider;
	public MeshRenderer[] mRenderers;
	
	/// <summary>
	/// Counts down in seconds; Update adds one each time it reaches zero, so Check runs roughly
	/// once a second.
	/// </summary>
	private float mCheckTimer = 1.0f;
#endregion VARIABLES
	
#region MONOBEHAVIOR_FUNCTIONS
	public override void Start()
	{
		base.Start();
		
		// Start runs after the first OnEnable, so that first Check finds no collider and toggles
		// only the renderers.
		this.mCollider = this.collider;
	}
	
	private void OnEnable()
	{
		this.Check();
	}
	
	/// <summary>
	/// Pending StartGame request; while it is non-null, InputAction sends no new request.
	/// </summary>
	private WebResult mStartResult;
	
	private void Update()
	{
		this.mCheckTimer -= Time.deltaTime;
		if(this.mCheckTimer <= 0.0f)
		{
			this.Check();
			this.mCheckTimer++;
		}
		
		if(mStartResult != null)
		{
			if(mStartResult.IsDone)
			{
				SpinningFootballManager.DecreaseSpinningFootball();
				
				if(!mStartResult.Success)
				{
					HandleError();
					return;
				}				
			
				// Form is parsed from its string form, so an integer or a floating reply value is
				// read the same way.
				WebServiceParameters.Form = double.Parse(mStartResult.Data["Form"].ToString());
				
				BoostPlayerManager.TmpSessionID = (string)mStartResult.Data["SessionId"];
				
				// A null or non-list ActiveItems value becomes an empty list, and each entry is
				// converted to a string.
				List<object> tempActiveItems = mStartResult.Data["ActiveItems"] as List<object>;
				
				if(tempActiveItems == null)
				{
					tempActiveItems = new List<object>(0);
				}
				
				List<string> activeItems = new List<string>(tempActiveItems.Count);
				
				foreach(object o in tempActiveItems)
				{
					activeItems.Add(o.ToString());
				}
				
				PlayerManager.UpdatePlayers(activeItems, Wallet.Points);
					
				MenuManager.GoToMenuScreen(mSwitchToScreenID);
			
				mStartResult = null;
			}
		}
	}
	
	/// <summary>
	/// With no data, no Result entry, or any result other than IncorrectVersionId, it returns to
	/// the splash screen; a version mismatch shows the wrong-version popup. Each branch clears the
	/// request first.
	/// </summary>
	private void HandleError()
	{
		if(mStartResult != null)
		{
			if(mStartResult.Data == null || !mStartResult.Data.ContainsKey("Result"))
			{
				mStartResult = null;
				
				MenuManager.GoToMenuScreen("_01Splash");
			}
			else if(mStartResult.Data["Result"].ToString() == "IncorrectVersionId")
			{
				mStartResult = null;
				
				PopupManager.PolitePopup(this.mWrongVersionPopup);
			}
			else
			{
				mStartResult = null;
				
				MenuManager.GoToMenuScreen("_01Splash");
			}			
		}
	}
	
	/// <summary>
	/// Does nothing when no manager is assigned.
	/// </summary>
	private void Check()
	{
		if(this.mManager != null)
		{
			string selectedID = this.mManager.GetSelectedChallengeID();
			
			if(selectedID == "NO_CH")
			{
				
				if(this.mCollider != null)
				{
					this.mCollider.enabled = false;
				}
				
				for(int i = 0; i < this.mRenderers.Length; i++)
				{
					if(this.mRenderers[i] != null)
					{
						this.mRenderers[i].enabled = false;
					}
				}
			}
			else
			{
				if(this.mCollider != null)
				{
					this.mCollider.enabled = true;
				}
				
				for(int i = 0; i < this.mRenderers.Length; i++)
				{
					if(this.mRenderers[i] != null)
					{
						this.mRenderers[i].enabled = true;
					}
				}
			}
		}
		
	}
#endregion MONOBEHAVIOR_FUNCTIONS
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction(ref POINTER_INFO ptr)
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(this.mManager != null)
			{
				if(!AccountHandler.IsLoggedIn)
				{
					MenuManager.GoToMenuScreen(this.mSignUpID);
					return;
				}
				
				ChallengeTemplate template = this.mManager.GetSelectedChallenge();
				
				if(template != null)
				{
					WebServiceParameters.CurrentlySelectedChallengeID = template.ChallengeID;
					CachedChallenge.recentlyPlayedChallenge = template.ChallengeID;
					SelectChallengeManager.CurrentlySelectedChallengeName = template.mChallengeTitle.Text;
					
					// League indices 0 to 3 map to Qualifying, QuarterFinal, SemiFinal and Final;
					// any other value leaves CurrentLeague as it was.
					int league = template.FindCurrentLeague();
					switch(league)
					{
					case 0:
						SelectChallengeManager.CurrentLeague = League.Qualifying;
						break;
					case 1:
						SelectChallengeManager.CurrentLeague = League.QuarterFinal;
						break;
	
					case 2:
						SelectChallengeManager.CurrentLeague = League.SemiFinal;
						break;
		
					case 3:
						SelectChallengeManager.CurrentLeague = League.Final;
						break;
					}
					
					GameLogic.CurrentChallengeHighscore = template.CurrentPersonalBest;
					
					// A second press while the request is pending still overwrites the stored
					// selection, but sends no new request.
					if(mStartResult == null)
					{
						mStartResult = WebServices.StartGame(WebServiceParameters.CurrentlySelectedChallengeID);
						SpinningFootballManager.IncreaseSpinningFootball();
					}
				}
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS
}
