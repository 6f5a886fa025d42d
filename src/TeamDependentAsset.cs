/*
 * Whenever enabled, keeps its GameObject active only if SelectedTeam matches TeamCentralControl's
 * current team.
 */
using UnityEngine;

public class TeamDependentAsset : MonoBehaviour {
	// Designer
#region Designer
	public Team SelectedTeam;
#endregion

	private GameObject mGO          = null;

	void OnEnable()
	{
		if(mGO == null)
		{
			mGO = this.gameObject;
		}
		
		mGO.SetActive( SelectedTeam == TeamCentralControl.Team );
	}
}
