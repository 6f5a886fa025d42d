/*
 * Sends a password-reset request for the email address typed into mEmailText and reports the
 * outcome. A press checks the address with IsValidEmail. A valid address starts
 * WebServices.ResetPassword and raises the spinner; an invalid one shows the fail popup and
 * switches to the email-only layout. Update polls the pending result and lowers the spinner once
 * it is done. On success it shows the success popup, signs out, deletes all PlayerPrefs and goes
 * to the main menu screen.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions; 
using System.Globalization;

public class ButtonForgotPassword : ButtonAction
{
#region VARIABLES
	public TextScrollPopups.ScrollTextPopupRequest mFail;
	public TextScrollPopups.ScrollTextPopupRequest mSuccess;
	public GameObject[] mDisableWhenRegularSignUp;
	public GameObject[] mDisableWhenResetPasswordEmailOnly;
	public SpriteText mEmailText;
#endregion VARIABLES

#region PRIVATE_VARIABLES
	private WebResult mResult;
#endregion PRIVATE_VARIABLES
	
#region MONOBEHAVIOR_FUNCTIONS
	private void OnEnable()
	{
		//Invoke to avoid popup NGUI bug.
		Invoke("ShowRegular", 0.00001f);
	}
	
	/// <summary>
	/// Regular layout: hides each object in the first array and shows each object in the second,
	/// skipping null entries.
	/// </summary>
	private void ShowRegular()
	{
		for(int i = 0; i < this.mDisableWhenRegularSignUp.Length; i++)
        {
            if(this.mDisableWhenRegularSignUp[i] != null)
            {
                this.mDisableWhenRegularSignUp[i].SetActive(false);
            }
		}

		for(int i = 0; i < this.mDisableWhenResetPasswordEmailOnly.Length; i++)
        {
            if(this.mDisableWhenResetPasswordEmailOnly[i] != null)
            {
                this.mDisableWhenResetPasswordEmailOnly[i].SetActive(true);
            }
		}
	}
	
	/// <summary>
	/// Email-only layout, the exact inverse of ShowRegular.
	/// </summary>
	private void ShowEmailOnly()
	{
		for(int i = 0; i < this.mDisableWhenRegularSignUp.Length; i++)
        {
            if(this.mDisableWhenRegularSignUp[i] != null)
            {
                this.mDisableWhenRegularSignUp[i].SetActive(true);
            }
		}

		for(int i = 0; i < this.mDisableWhenResetPasswordEmailOnly.Length; i++)
        {
            if(this.mDisableWhenResetPasswordEmailOnly[i] != null)
            {
                this.mDisableWhenResetPasswordEmailOnly[i].SetActive(false);
            }
		}
	}
#endregion MONOBEHAVIOR_FUNCTIONS

#region INHERITED_FUNCTIONS_IMPLEMENTATION
	public override void InputAction( ref POINTER_INFO ptr )
	{
		// A press while a reset is pending is ignored, so its result is not overwritten.
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton && this.mResult == null)
		{
			if(IsValidEmail(this.mEmailText.Text))
			{
				this.mResult = WebServices.ResetPassword(this.mEmailText.Text);
				SpinningFootballManager.IncreaseSpinningFootball();
			}
			else
			{
				TextScrollPopups.RequestPopup(this.mFail);
				ShowEmailOnly();
			}
		}
	}
#endregion INHERITED_FUNCTIONS_IMPLEMENTATION

#region HELPER_FUNCTIONS

	/// <summary>
	/// Set by DomainMapper during the Regex.Replace in IsValidEmail, and reset at the start of each
	/// check so that an earlier failure does not carry over.
	/// </summary>
	private bool invalid = false;

	/// <summary>
	/// Rejects null or empty input first, then converts the domain to ASCII and matches the whole
	/// address: a dotted local part, then @, then either dotted labels ending in a 2 to 4 letter
	/// suffix, or four dotted groups of 1 to 3 digits.
	/// </summary>
	public bool IsValidEmail(string strIn)
    {
        invalid = false;
        if (String.IsNullOrEmpty(strIn))
            return false;
 
        // Use IdnMapping class to convert Unicode domain names.
        strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper,RegexOptions.None);
        
		if (invalid)
            return false;
 
        // Return true if strIn is in valid e-mail format.
        return Regex.IsMatch(strIn,
              @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*" + 
               @"@" + 
              @"((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))\z",RegexOptions.IgnoreCase);
    }
    /// <summary>
    /// Regex match evaluator. Group 1 is the first @ and group 2 is everything after it. It returns
    /// both rejoined, with the domain in ASCII form; if IdnMapping rejects the domain, it returns
    /// the domain unchanged and sets invalid.
    /// </summary>
    private string DomainMapper(Match match)
    {
        // IdnMapping class with default property values.
        IdnMapping idn = new IdnMapping();
 
        string domainName = match.Groups[2].Value;
        try {
            domainName = idn.GetAscii(domainName);
        }
        catch (ArgumentException) {
            invalid = true;
        }
        return match.Groups[1].Value + domainName;
    }
	
	private void Update()
	{
		if(this.mResult != null)
		{
			if(this.mResult.IsDone)
			{
				SpinningFootballManager.DecreaseSpinningFootball();
			
				if(this.mResult.Success)
				{
					TextScrollPopups.RequestPopup(this.mSuccess);
				
					AccountHandler.SignOut();
					
					// Removes every saved PlayerPrefs key, not only the login data.
					PlayerPrefs.DeleteAll();
					
					MenuManager.GoToMenuScreen("_02MainMenu");
				}
				else
				{
					Debug.LogWarning("WARNING - Resetting password failed: " + this.mResult.Error);
					TextScrollPopups.RequestPopup(this.mFail);
				}
				
				// Cleared only after the result is handled, so the next press can start a new
				// request.
				this.mResult = null;
				
			}	
		}
	}
#endregion HELPER_FUNCTIONS
}
