/*
 * Drives the retry screen shown after a challenge set. SetRetryScreen, called through the static
 * instance stored in Awake, fills in the title, league, price and the shot indicators that
 * IndicateShot applies shortly after enabling. Retry buys one session-reset item for the current
 * GameLogic session when Wallet.Credits covers the price, otherwise it opens the token screen.
 * Update polls that purchase: success stores the credits left, hides the menus and calls
 * GameLogic.RetrySet, while failure only clears the request and the spinner. GiveUp closes the
 * session and goes to the score summary.
 */
using System.Collections.Generic;

using UnityEngine;

using com.ea.starpowerapi;
// sport data packages
using Extensions.SportData;
using Extensions.RequestPackages;
using Extensions.SportDataPackages;
using Extensions.RankingDataPackages;

public class RetryController : MonoBehaviour {
	
	public SpriteText mChallengeTitle;
	public ShotIndicatorBall[] mShotIndicators;
	ScoreSummaryManager.ShotIndicator[] indicates;
	
	public SpriteText mCost0, mCost1;
	
	// league indicator
	public IndicateIndex mLeagueIndicator;
	
	int mCost;
	int mAmountOfTokens = -1;
	
	WebResult mRetryResult;
	
	static RetryController Local;
	
	void Awake() {
		Local = this;
	}
	
	void OnEnable() {
		
		Invoke("IndicateShot", 1e-06f);
		
	}
	
	void IndicateShot() {
		
		if (indicates != null) {
			// Only as many indicators as both arrays hold are updated.
			for (int i = 0; i < mShotIndicators.Length && i < indicates.Length; ++i) {
				// set the shot indicators
				mShotIndicators[i].Change(indicates[i]);
			}
		}
		
	}
	
	public static void SetRetryScreen(ScoreSummaryManager.ShotIndicator[] indicate, int cost) {
		// Does nothing if no instance has run Awake yet.
		if (Local == null) {
			return;
		}
		Local.SetRetryScreenL(indicate, cost);
	}
	
	void SetRetryScreenL(ScoreSummaryManager.ShotIndicator[] indicate, int cost) {
		
		mChallengeTitle.Text = SelectChallengeManager.CurrentlySelectedChallengeName;
		
		indicates = indicate;
		
		mCost0.Text = cost.ToString() + "?";
		mCost1.Text = cost.ToString();
		
		mCost = cost;
		
		mLeagueIndicator.Indicate((int)SelectChallengeManager.CurrentLeague);
		
	}
	
	public void Retry() {
		
		// Ignores repeat presses while the purchase is pending.
		if (mRetryResult != null) { return; }
		
		if (Wallet.Credits >= mCost) {
			// buy a reset session package
			List<string> items = new List<string>(1);
			items.Add("7a393b14fabb4b0987f6e7e8f08377a8");
			
			mRetryResult = WebServices.BuyItems(GameLogic.GetSessionID(), items, mCost);
			
			SpinningFootballManager.IncreaseSpinningFootball();
		}
		else {
			// buy some money
			GetTokensManager.NeedMoreMoney = true;
			GetTokensManager.ShowGetTokens();
		}
		
	}
	
	public void GiveUp() {
		
		// The session is closed and the summary configured before switching to the score summary
		// screen.
		GameLogic.SessionDone();
		GameLogic.ConfigScoreSummary();
		MenuManager.GoToMenuScreen("_09ScoreSummary");
		
	}
	
	void Update() {
		
		if (mAmountOfTokens != Wallet.Credits) {
			// credits have changed
			mAmountOfTokens = Wallet.Credits;
		}
		
		if (mRetryResult != null && mRetryResult.IsDone) {
			if (mRetryResult.Success == false) {
				
				HandleError();
				mRetryResult = null;
				// hide Loading Indication
				SpinningFootballManager.DecreaseSpinningFootball();
				return;
			}
			
			// the purchase is done
			// update local credit count
			Wallet.SetCredits(int.Parse(mRetryResult.Data["CreditsLeft"].ToString()));
			
			// Cleared before RetrySet, so a later Retry press is accepted again.
			mRetryResult = null;
			// hide Loading Indication
			SpinningFootballManager.DecreaseSpinningFootball();
			
			// begin to play again
			MenuManager.ShowNoMenu();
			GameLogic.RetrySet();
			
		}
		
	}
	
	void HandleError() {
		
		if (mRetryResult != null) {
			// failed purchase a new set
		}
		  
	}
	
}
