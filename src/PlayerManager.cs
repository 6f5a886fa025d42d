using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static front over the players of the scene. The current player and the items the account is
/// known to have stay across level loads.
/// </summary>
public class PlayerManager : MonoBehaviour {
	private static PlayerManager Instance;

	public Player[] mPlayers;

	public static Player CurrentPlayer { get; private set; }

	private void Awake() {
		Instance = this;
		UpdatePlayers(new List<string>(PlayerPrefs.GetString("ActiveItems").Split(',')), Wallet.Points);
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
	/// A player bought since the last StartGame answer is the account's too.
	/// </summary>
	public static void AddActiveItem(string itemID) {
		List<string> activeItems = new List<string>(PlayerPrefs.GetString("ActiveItems").Split(','));
		activeItems.Add(itemID);
		UpdatePlayers(activeItems, Wallet.Points);
	}

	/// <summary>
	/// Marks the players the account has: free ones, and those whose item is active.
	/// </summary>
	public static void UpdatePlayers(List<string> activeItems, int points) {
		PlayerPrefs.SetString("ActiveItems", string.Join(",", activeItems.ToArray()));
		foreach (Player player in Instance.mPlayers) {
			player.IsOwned = string.IsNullOrEmpty(player.mItemID) || activeItems.Contains(player.mItemID);
		}
		if (CurrentPlayer != null) BonusData.SetPlayer(CurrentPlayer);
	}
}
