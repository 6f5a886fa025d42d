using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player cards of the menu: one is selected and shown at a time.
/// </summary>
public class SelectPlayerManager : MonoBehaviour {
	public PlayerTemplate[] mPlayerTemplates;

	private int mSelected;
	private WebResult mBuyResult;
	private Player mBuying;

	private void OnEnable() {
		ScrollLeftRight(0);
	}

	public void ScrollLeftRight(int dir) {
		mSelected = Mathf.Clamp(mSelected + dir, 0, mPlayerTemplates.Length - 1);
		for (int i = 0; i < mPlayerTemplates.Length; ++i) {
			mPlayerTemplates[i].gameObject.SetActive(i == mSelected);
		}
	}

	public PlayerTemplate GetSelectedPlayer() {
		return mPlayerTemplates.Length == 0 ? null : mPlayerTemplates[mSelected];
	}

	/// <summary>
	/// Buys the selected player at its catalogue price, or opens the token shop when the credits are
	/// too few.
	/// </summary>
	public void BuyCurrentPlayer() {
		PlayerTemplate template = GetSelectedPlayer();
		if (template == null || mBuyResult != null) return;
		Player player = PlayerManager.GetPlayer(template.mPlayerIndex);
		if (player.IsOwned) return;
		int price = PriceManager.Get(player.mItemID);
		if (Wallet.Credits < price) {
			GetTokensManager.NeedMoreMoney = true;
			GetTokensManager.ShowGetTokens();
			return;
		}
		mBuying = player;
		mBuyResult = WebServices.BuyItems(string.Empty, new List<string> { player.mItemID }, price);
		SpinningFootballManager.IncreaseSpinningFootball();
	}

	private void Update() {
		if (mBuyResult == null || !mBuyResult.IsDone) return;
		SpinningFootballManager.DecreaseSpinningFootball();
		if (mBuyResult.Success) {
			Wallet.SetCredits(int.Parse(mBuyResult.Data["CreditsLeft"].ToString()));
			PlayerManager.AddActiveItem(mBuying.mItemID);
		}
		mBuyResult = null;
	}
}
