/*
 * In Awake, sets itself as the invoke target of the UIButton on the same object, so that UIButton
 * must exist. LaunchApplifier launches the service and resets the button to normal when the
 * service is available. Otherwise it shows a small popup with the localized unavailable text
 * followed by a code.
 */
using UnityEngine;

public class ButtonGetFreeTokens : MonoBehaviour
{
	private UIButton mButton;
	
#region MONOBEHAVIOR_FUNCTIONS
	private void Awake()
	{
		this.mButton = this.GetComponent(typeof(UIButton)) as UIButton;
		
		this.mButton.scriptWithMethodToInvoke = this;
	}
	
	private void OnEnable()
	{
		
	}
#endregion MONOBEHAVIOR_FUNCTIONS

	public void LaunchApplifier()
	{
		if(ICApplifier.Available())
		{
			ICApplifier.Launch();
			
			this.mButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
		else
		{
			// Launch popup
			
			TextScrollPopups.ScrollTextPopupRequest request = new TextScrollPopups.ScrollTextPopupRequest();
			request.Small = true;
			request.Title = string.Empty;
			request.Text = NeoLanguageManager.Get("POPUP_SERVICE_UNAVAILABLE") + '\n' + ICApplifier.GetUnavailableCode();
			
			TextScrollPopups.RequestPopup(request);
		}
			
	}
}
