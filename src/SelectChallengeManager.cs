using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The challenge cards of the menu: one is selected and shown at a time.
/// </summary>
public class SelectChallengeManager : MonoBehaviour {
	public ChallengeTemplate[] mChallengeTemplates;

	private int mSelected;
	private WebResult mBuyResult;
	private ChallengeTemplate mBuying;

	public static League CurrentLeague { get; set; }
	public static string CurrentlySelectedChallengeName { get; set; }
	public static string CurrentlySelectedChallengeGuid { get { return WebServiceParameters.CurrentlySelectedChallengeID; } }

	private void OnEnable() {
		ScrollLeftRight(0);
	}

	public void ScrollLeftRight(int dir) {
		mSelected = Mathf.Clamp(mSelected + dir, 0, mChallengeTemplates.Length - 1);
		for (int i = 0; i < mChallengeTemplates.Length; ++i) {
			mChallengeTemplates[i].gameObject.SetActive(i == mSelected);
		}
	}

	/// <summary>
	/// "NO_CH" while the selected card holds no challenge.
	/// </summary>
	public string GetSelectedChallengeID() {
		ChallengeTemplate template = GetSelectedChallenge();
		return template == null ? "NO_CH" : template.ChallengeID;
	}

	public ChallengeTemplate GetSelectedChallenge() {
		if (mChallengeTemplates.Length == 0 || string.IsNullOrEmpty(mChallengeTemplates[mSelected].ChallengeID)) return null;
		return mChallengeTemplates[mSelected];
	}

	/// <summary>
	/// Buys the selected challenge at its catalogue price, or opens the token shop when the credits
	/// are too few.
	/// </summary>
	public void BuyChallenge() {
		ChallengeTemplate template = GetSelectedChallenge();
		if (template == null || template.Owned || mBuyResult != null) return;
		int price = PriceManager.Get(template.ChallengeID);
		if (Wallet.Credits < price) {
			GetTokensManager.NeedMoreMoney = true;
			GetTokensManager.ShowGetTokens();
			return;
		}
		mBuying = template;
		mBuyResult = WebServices.BuyItems(string.Empty, new List<string> { template.ChallengeID }, price);
		SpinningFootballManager.IncreaseSpinningFootball();
	}

	private void Update() {
		if (mBuyResult == null || !mBuyResult.IsDone) return;
		SpinningFootballManager.DecreaseSpinningFootball();
		if (mBuyResult.Success) {
			Wallet.SetCredits(int.Parse(mBuyResult.Data["CreditsLeft"].ToString()));
			mBuying.Owned = true;
		}
		mBuyResult = null;
	}
}
