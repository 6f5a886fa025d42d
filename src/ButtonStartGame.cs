/*
 * Starts a game session from a press. PerformRequest raises the spinner and either calls
 * WebServices.StartGame or, when the player is not logged in or no challenge is selected, stores a
 * WebResult built from an error code. Update waits for the result, lowers the spinner and, on
 * success, stores the form value and initializes gameplay with the session ID, the default
 * challenge data and TEMP_PLAYER. A failed IncorrectVersionId result shows the wrong-version
 * popup.
 */
using UnityEngine;

public class ButtonStartGame : ButtonAction
{
#region VARIABLES
	private WebResult mWebRequest;
	
	public Player TEMP_PLAYER;
	
	public Popup mWrongVersion;
#endregion VARIABLES
	
#region EZ_INPUT_FUNCTIONS
	public override void InputAction ( ref POINTER_INFO ptr )
	{
		// A press while a request is pending is ignored, so its result is not overwritten.
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton && this.mWebRequest == null)
		{
			PerformRequest();
		}
	}
#endregion EZ_INPUT_FUNCTIONS

#region HELPER_FUNCTIONS
	private void PerformRequest()
	{
		// Raised for every request, local errors included, as Update lowers it for each.
		SpinningFootballManager.IncreaseSpinningFootball();
		
		if(!AccountHandler.IsLoggedIn)
		{
			this.mWebRequest = new WebResult("NoTokenID");
			return;
		}
		
		if(string.IsNullOrEmpty(WebServiceParameters.CurrentlySelectedChallengeID))
		{
			this.mWebRequest = new WebResult("NoChallengeID");
			return;
		}
		
		this.mWebRequest = WebServices.StartGame(WebServiceParameters.CurrentlySelectedChallengeID);
	}
	
	private void Update()
	{
		if(this.mWebRequest == null)
		{
			return;
		}
		
		if(!this.mWebRequest.IsDone)
		{
			return;
		}
		
		SpinningFootballManager.DecreaseSpinningFootball();
		
		if(!this.mWebRequest.Success)
		{
			HandleError();
			this.mWebRequest = null;
			return;
		}
				
		// Form may arrive boxed as Int64 or as a double; each is unboxed to its own type, since
		// unboxing to the wrong type throws.
		if(this.mWebRequest.Data["Form"].GetType() == typeof(System.Int64))
		{
			WebServiceParameters.Form = (long)this.mWebRequest.Data["Form"];
		}
		else
		{
			WebServiceParameters.Form = (double)(this.mWebRequest.Data["Form"]);
		}
						
		GameplayControl.InitializeSession((string)this.mWebRequest.Data["SessionId"], ChallengeDataHandler.GetDefaultData(), this.TEMP_PLAYER);
		
		this.mWebRequest = null;
	}
	
	private void HandleError()
	{
		if(this.mWebRequest.Error == "IncorrectVersionId")
		{
			PopupManager.PolitePopup(mWrongVersion);
		}
	}
#endregion HELPER_FUNCTIONS
}
