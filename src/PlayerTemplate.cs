using UnityEngine;

/// <summary>
/// One player card of the menu, for the player at mPlayerIndex of the PlayerManager.
/// </summary>
public class PlayerTemplate : MonoBehaviour {
	public int mPlayerIndex;

	/// <summary>
	/// Makes the player current when the account has it.
	/// </summary>
	public bool ChoosePlayer() {
		if (!PlayerManager.GetPlayer(mPlayerIndex).IsOwned) return false;
		PlayerManager.SetActivePlayer(mPlayerIndex);
		return true;
	}
}
