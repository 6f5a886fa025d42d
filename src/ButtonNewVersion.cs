/*
 * Click opens TeamCentralControl.UpdateURL through Application.OpenURL.
 */
using UnityEngine;

public class ButtonNewVersion : MonoBehaviour
{
	public void Click()
	{
		Application.OpenURL(TeamCentralControl.UpdateURL);
	}
}
