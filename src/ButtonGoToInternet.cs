/*
 * Opens a web page from a button, choosing the link by platform and team. A press with no network
 * shows a no-internet popup instead, and presses are rate-limited to one opened link per
 * mWaitBetweenAccess seconds.
 */
using UnityEngine;

/// <summary>
/// Inspector entry: URL is used when team matches and, unless mDisregardPlatform is set, platform
/// matches too.
/// </summary>
[System.Serializable]
public class GoToInternetHow
{
	public string URL;
	
	public Team team;

	public RuntimePlatform platform;
}

public class ButtonGoToInternet : ButtonAction
{
#region VARIABLES
	public bool mDisregardPlatform;
	public bool isFacebookButton;
	public string mDefaultWebPage = WebServiceParameters.FacebookDefaultLink;
	public GoToInternetHow[] mURLs;
	
	public float mWaitBetweenAccess = 2.0f;
	/// <summary>
	/// Seconds since the last opened link. It starts at the full wait so the first press goes
	/// through, and Update stops counting once it reaches the wait.
	/// </summary>
	private float mWaitBetweenAccessTimer;
#endregion VARIABLES
	
#region MONOBEHAVIOR_FUNCTIONS

	public override void Start()
	{
		base.Start();
		this.mWaitBetweenAccessTimer = this.mWaitBetweenAccess;
	}
	
	private void Update()
	{
		if(this.mWaitBetweenAccessTimer < this.mWaitBetweenAccess)
		{
			this.mWaitBetweenAccessTimer += Time.deltaTime;
		}
	}
	
#endregion MONOBEHAVIOR_FUNCTIONS

#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt != this.mEvent)
		{
			return;
		}
		
		if(ptr.targetObj != this.mButton)
		{
			return;
		}
		
		if(this.mWaitBetweenAccessTimer < this.mWaitBetweenAccess)
		{
			// Wait for button spam
			return;
		}
		
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			// No internet connection
			
			TextScrollPopups.LaunchSmallPopup("POPUP_NO_INTERNET_DESC", true);
			
			return;
		}
		
		string weblink = this.mDefaultWebPage;
		
		// The Facebook platform switch also runs only when mURLs is non-null.
		if(this.mURLs != null)
		{
			if(isFacebookButton){
				
				// Android, the desktop players, the web players and the editors use the Android
				// link, iPhone uses the iOS link, and any other platform keeps the default page.
				switch(Application.platform){
					default:
						weblink = this.mDefaultWebPage;
					break;
					case RuntimePlatform.Android:
						weblink = WebServiceParameters.FacebookAndroidLink;
					break;
					case RuntimePlatform.OSXEditor:
						weblink = WebServiceParameters.FacebookAndroidLink;
					break;
					case RuntimePlatform.OSXPlayer:
						weblink = WebServiceParameters.FacebookAndroidLink;
					break;
					case RuntimePlatform.OSXWebPlayer:
						weblink = WebServiceParameters.FacebookAndroidLink;
					break;
					case RuntimePlatform.WindowsEditor:
						weblink = WebServiceParameters.FacebookAndroidLink;
					break;
					case RuntimePlatform.WindowsPlayer:
						weblink = WebServiceParameters.FacebookAndroidLink;
					break;
					case RuntimePlatform.WindowsWebPlayer:
						weblink = WebServiceParameters.FacebookAndroidLink;
					break;
					case RuntimePlatform.IPhonePlayer:
						weblink = WebServiceParameters.FacebookIOSLink;
					break;
				}
				
			}
			else
			{
			
				// The first non-null entry matching the current team (and the platform, unless
				// that is disregarded) wins; with no match the default page stays.
				for(int i = 0; i < this.mURLs.Length; i++)
				{
					if(this.mURLs[i] != null)
					{
						if(this.mDisregardPlatform || this.mURLs[i].platform == Application.platform)
						{
							if( this.mURLs[i].team == TeamCentralControl.Team)
							{
								weblink = this.mURLs[i].URL;
								break;
							}
						}
					}
				}
			}
		}
		
		// Reset only when a link is actually opened, so blocked or offline presses do not restart
		// the wait. Example: with a 2 s wait, a press 0.5 s after opening is ignored.
		this.mWaitBetweenAccessTimer = 0.0f;
		
		Application.OpenURL(weblink);
	}
#endregion EZ_INPUT_FUNCTIONS

}
