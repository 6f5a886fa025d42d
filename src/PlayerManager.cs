using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static front over the players of the scene. The current player stays across level loads.
/// </summary>
public class PlayerManager : MonoBehaviour {
	private static PlayerManager Instance;

	public Player[] mPlayers;

	public static Player CurrentPlayer { get; private set; }

	private void Awake() {
		Instance = this;
		UpdatePlayers(new List<string>(), Wallet.Points);
		SetActivePlayer(PlayerPrefs.GetInt("LastUsedPlayer"));
	}

	public static Player GetPlayer(int index) {
		return Instance.mPlayers[index];
	}

	public static void SetActivePlayer(int index) {
		CurrentPlayer = Instance.mPlayers[index];
		PlayerPrefs.SetInt("LastUsedPlayer", index);
		BonusData.SetPlayer(CurrentPlayer);
	}

	/// <summary>
	/// Marks the players the account has: free ones, and those whose item is active.
	/// </summary>
	public static void UpdatePlayers(List<string> activeItems, int points) {
		foreach (Player player in Instance.mPlayers) {
			player.IsOwned = string.IsNullOrEmpty(player.mItemID) || activeItems.Contains(player.mItemID);
		}
		if (CurrentPlayer != null) BonusData.SetPlayer(CurrentPlayer);
	}
}
