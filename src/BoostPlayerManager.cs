/*
 * Lets the player toggle up to five paid boosts before a challenge, shows their combined price and
 * their effect on the power, precision and form bars, then buys them and starts the session.
 * Button taps flip the chosen flags and call RefreshLook, which redraws everything from those
 * flags, the prices loaded in OnEnable and WebServiceParameters.Form. Play starts the challenge at
 * once when the total is zero. Otherwise it sends a purchase whose WebResult Update polls each
 * frame. After a successful purchase Update applies the bonuses and runs the same join, play and
 * league steps that lead to GameplayControl.InitializeSession.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using com.ea.starpowerapi;
// sport data packages
using Extensions.SportData;
using Extensions.RequestPackages;
using Extensions.SportDataPackages;
using Extensions.RankingDataPackages;

public class BoostPlayerManager : MonoBehaviour {
	
	/// <summary>
	/// Form is split into this many steps, and match training is charged once per missing step, so
	/// its charge is the price times ceil((1 - Form) * 5); e.g. Form 0.5 gives ceil(2.5) = 3 steps
	/// and Form 0 gives 5.
	/// </summary>
	const float numberOfStepsInForm = 5f;
	
	/// <summary>
	/// Each boost button is toggled through PressBoostButton and drawn with Switch: 0 for not
	/// chosen, 1 for chosen, and for match training 2 when Form is already full.
	/// </summary>
	public BoostPlayerButton mEnergyDrink;
	public BoostPlayerButton mEnergyBar;
	public BoostPlayerButton mCustomShoes;
	public BoostPlayerButton mCustomLaces;
	public BoostPlayerButton mMatchTraining;
	public SpriteText mEnergyDrinkCost;
	public SpriteText mEnergyBarCost;
	public SpriteText mCustomShoesCost;
	public SpriteText mCustomLacesCost;
	/// <summary>
	/// Every label in this array shows the same value: the training price times the number of
	/// missing form steps.
	/// </summary>
	public SpriteText[] mMatchTrainingCosts;
	public AutoSpriteControlBase mAllButton;
	public GameObject mAddAllText;
	public GameObject mClearAllText;
	public SoundEffect mAllButtonToggleOn;
	public SoundEffect mAllButtonToggleOff;
	
	public GameObject mNoBonusPlay;
	public GameObject mBonusPlay;
	public SpriteText mBuyCost;
	
	public UISlider mPowerBar;
	public UISlider mPrecisionBar;
	public UISlider mFormBar;
	
	// icons
	public GameObject mHintPowerBoost;
	public GameObject mHintPrecisionBoost;
	
	public SpriteText mPlayerName;
	
	// not to go directly to the score page
	static string tmpSessionID = string.Empty;
	
	// costs
	int mEDCost = 19;
	/// <summary>
	/// These defaults are replaced in OnEnable by PriceManager prices, which feed both the
	/// displayed totals and the expected cost sent with the purchase.
	/// </summary>
	int mEBCost = 19;
	int mCSCost = 19;
	int mCLCost = 19;
	int mMTCost = 40;
	
	/// <summary>
	/// Selection flags, cleared on every enable; RefreshLook, Play and Update all read them, so the
	/// purchase and the bonuses applied afterwards match what was shown.
	/// </summary>
	bool mEDchosen = false;
	bool mEBchosen = false;
	bool mCSchosen = false;
	bool mCLchosen = false;
	bool mMTchosen = false;
	
	/// <summary>
	/// Starts at -1 so the first Update copies Wallet.Credits into it.
	/// </summary>
	int mAmountOfTokens = -1;
	
	/// <summary>
	/// Pending purchase: non-null from the BuyItems call in Play until Update handles its outcome,
	/// and Play returns at once while it is set.
	/// </summary>
	WebResult mBuyResult;
	WebResult mStartResult;
	/// <summary>Set once the start sequence (social actions, then the session) has begun.</summary>
	bool mStarting = false;
	
	/// <summary>
	/// Total sent to BuyItems as the expected cost of the items list.
	/// </summary>
	int expectCost;
	
	/// <summary>
	/// Routes all six buttons, including the all button, to one handler, which tells them apart by
	/// ptr.targetObj.
	/// </summary>
	void Start () {
		mEnergyDrink.mButton.AddInputDelegate(PressBoostButton);
		mEnergyBar.mButton.AddInputDelegate(PressBoostButton);
		mCustomShoes.mButton.AddInputDelegate(PressBoostButton);
		mCustomLaces.mButton.AddInputDelegate(PressBoostButton);
		mMatchTraining.mButton.AddInputDelegate(PressBoostButton);
		mAllButton.AddInputDelegate(PressBoostButton);
	}
	
	/// <summary>
	/// Each time the screen is shown, pending requests and choices are dropped and prices are
	/// fetched again for the same item identifiers that Play later sends.
	/// </summary>
	void OnEnable() {
		
		mStartResult = null;
		mBuyResult = null;
		mStarting = false;
		
		mEDchosen = false;
		mEBchosen = false;
		mCSchosen = false;
		mCLchosen = false;
		mMTchosen = false;
		
		mEDCost = PriceManager.Get("f8b8c525018745ccbccc1db9598913a6");
		mEBCost = PriceManager.Get("83ea8d08a3ff421aa047213235c2d573");
		mCSCost = PriceManager.Get("b32908f00f0c41a489fde2e96c669171");
		mCLCost = PriceManager.Get("8b8fb1b665af41f9842515220853f65d");
		mMTCost = PriceManager.Get("9f4024e925124cb3b0e0132a1e8dd0bd");
		
		// The refresh is scheduled through Invoke rather than called here, so it runs after
		// OnEnable has returned.
		Invoke("RefreshLook", 1e-05f);
	}
	
	/// <summary>
	/// Plays the button's on or off sound to match the new state; either sound may be left unset.
	/// </summary>
	void PlayToggleSFX(BoostPlayerButton button, bool toggle) {
		
		if (toggle) {
			if (button.mToggleOn != null) {
				button.mToggleOn.Play();
			}
		}
		else {
			if (button.mToggleOff != null) {
				button.mToggleOff.Play();
			}
		}
		
	}
	
	/// <summary>
	/// Only taps count. A tap on a boost flips its flag, but match training stays off once Form
	/// equals 1, since no steps remain to buy. The all button treats "all" as the four items when
	/// Form is full and as all five otherwise: if every one of them is already on it clears them
	/// all, else it turns them all on.
	/// </summary>
	public void PressBoostButton(ref POINTER_INFO ptr) {
		
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (ptr.targetObj == mEnergyDrink.mButton) {
				mEDchosen = !mEDchosen;
				PlayToggleSFX(mEnergyDrink, mEDchosen);
			}
			else if (ptr.targetObj == mEnergyBar.mButton) {
				mEBchosen = !mEBchosen;
				PlayToggleSFX(mEnergyBar, mEBchosen);
			}
			else if (ptr.targetObj == mCustomShoes.mButton) {
				mCSchosen = !mCSchosen;
				PlayToggleSFX(mCustomShoes, mCSchosen);
			}
			else if (ptr.targetObj == mCustomLaces.mButton) {
				mCLchosen = !mCLchosen;
				PlayToggleSFX(mCustomLaces, mCLchosen);
			}
			else if (ptr.targetObj == mMatchTraining.mButton) {
				if (WebServiceParameters.Form == 1d) {
					// all is done, can't do anything more
					mMTchosen = false;
				}
				else {
					mMTchosen = !mMTchosen;
					PlayToggleSFX(mMatchTraining, mMTchosen);
				}
			}
			else if (ptr.targetObj == mAllButton) {
				
				if (WebServiceParameters.Form == 1d) {
				
					if (mEDchosen && mEBchosen && mCSchosen && mCLchosen) {
						if (mAllButtonToggleOff != null) {
							mAllButtonToggleOff.Play();
						}
						mEDchosen = false;
						mEBchosen = false;
						mCSchosen = false;
						mCLchosen = false;
						mMTchosen = false;
					}
					else {
						if (mAllButtonToggleOn != null) {
							mAllButtonToggleOn.Play();
						}
						mEDchosen = true;
						mEBchosen = true;
						mCSchosen = true;
						mCLchosen = true;
						mMTchosen = false;
					}
				}
				else {
					if (mEDchosen && mEBchosen && mCSchosen && mCLchosen && mMTchosen) {
						if (mAllButtonToggleOff != null) {
							mAllButtonToggleOff.Play();
						}
						mEDchosen = false;
						mEBchosen = false;
						mCSchosen = false;
						mCLchosen = false;
						mMTchosen = false;
					}
					else {
						if (mAllButtonToggleOn != null) {
							mAllButtonToggleOn.Play();
						}
						mEDchosen = true;
						mEBchosen = true;
						mCSchosen = true;
						mCLchosen = true;
						mMTchosen = true;
					}
				}
				
			}
			
			// Redraws after any tap, even one whose target matched none of the buttons.
			RefreshLook();
		}
		
	}
	
	/// <summary>
	/// Rebuilds the whole view from the flags: every conditional object is first hidden, then only
	/// those the current state needs are shown again, so no stale hint or label survives a change.
	/// </summary>
	void RefreshLook() {
		
		mHintPowerBoost.SetActive(false);
		mHintPrecisionBoost.SetActive(false);
		mAddAllText.SetActive(false);
		mClearAllText.SetActive(false);
		mNoBonusPlay.SetActive(false);
		mBonusPlay.SetActive(false);
		
		mEnergyDrink.Switch(mEDchosen ? 1 : 0);
		mEnergyBar.Switch(mEBchosen ? 1 : 0);
		mCustomShoes.Switch(mCSchosen ? 1 : 0);
		mCustomLaces.Switch(mCLchosen ? 1 : 0);
		if (mHintPowerBoost != null && (mEDchosen | mEBchosen)) {
			mHintPowerBoost.SetActive(true);
		}
		if (mHintPrecisionBoost != null && (mCSchosen | mCLchosen)) {
			mHintPrecisionBoost.SetActive(true);
		}
		
		// State 2 marks training as unavailable when form is full.
		mMatchTraining.Switch(WebServiceParameters.Form == 1d ? 2 : (mMTchosen ? 1 : 0));
		
		if (WebServiceParameters.Form == 1d) {
			if (mEDchosen && mEBchosen && mCSchosen && mCLchosen) {
				mClearAllText.SetActive(true);
			}
			else {
				mAddAllText.SetActive(true);
			}
		}
		else {
			if (mEDchosen && mEBchosen && mCSchosen && mCLchosen && mMTchosen) {
				mClearAllText.SetActive(true);
			}
			else {
				mAddAllText.SetActive(true);
			}
		}
		
		// Same total as Play computes; e.g. drink and shoes at 19 each plus training at 40 with
		// Form 0.5 gives 19 + 19 + 40 * 3 = 158.
		int price = 0;
		price += mEDchosen ? mEDCost : 0;
		price += mEBchosen ? mEBCost : 0;
		price += mCSchosen ? mCSCost : 0;
		price += mCLchosen ? mCLCost : 0;
		price += mMTchosen ? mMTCost * Mathf.CeilToInt((1f - (float)WebServiceParameters.Form) * numberOfStepsInForm) : 0;
		
		// A positive price shows the paid play panel with the total, a zero price the free one.
		if (price > 0) {
			mBonusPlay.SetActive(true);
			mBuyCost.Text = price.ToString();
		}
		else {
			mNoBonusPlay.SetActive(true);
		}
		
		// Each chosen item raises its bar by this fixed amount, so two power items add about 0.18
		// to the player's PowerBar.
		const float incrementBoost = 0.09090909f; 
		mPowerBar.Value = PlayerManager.CurrentPlayer.PowerBar + (mEDchosen ? incrementBoost : 0f) + (mEBchosen ? incrementBoost : 0f);
		mPrecisionBar.Value = PlayerManager.CurrentPlayer.PrecisionBar + (mCSchosen ? incrementBoost : 0f) + (mCLchosen ? incrementBoost : 0f);
		// Choosing training previews the form bar as full.
		mFormBar.Value = mMTchosen ? 1f : (float)WebServiceParameters.Form; 
		
		mPlayerName.Text = PlayerManager.CurrentPlayer != null ? PlayerManager.CurrentPlayer.mName : mPlayerName.Text;
		
		mEnergyDrinkCost.Text = mEDCost.ToString();
		mEnergyBarCost.Text = mEBCost.ToString();
		mCustomShoesCost.Text = mCSCost.ToString();
		mCustomLacesCost.Text = mCLCost.ToString();
		for (int i = 0; i < mMatchTrainingCosts.Length; ++i) {
			mMatchTrainingCosts[i].Text = (mMTCost * Mathf.CeilToInt((1f - (float)WebServiceParameters.Form) * numberOfStepsInForm)).ToString();
		}
		
	}
	
	/// <summary>
	/// Starts the challenge flow. The total is recomputed from the flags; a positive total either
	/// sends one purchase when Wallet.Credits covers it or opens the token screen, and a zero total
	/// starts the session straight away.
	/// </summary>
	public void Play() {
		
		// Ignores repeat presses while a request is pending or the challenge is starting.
		if (mStartResult != null || mBuyResult != null || mStarting) { return; }
		
		// compute cost
		int buy = 0;
		buy += mEDchosen ? mEDCost : 0;
		buy += mEBchosen ? mEBCost : 0;
		buy += mCSchosen ? mCSCost : 0;
		buy += mCLchosen ? mCLCost : 0;
		buy += mMTchosen ? mMTCost * Mathf.CeilToInt((1f - (float)WebServiceParameters.Form) * numberOfStepsInForm) : 0;
		
		if (buy > 0) {
			
			if (Wallet.Credits >= buy) {
				
				// if we have credits, buy
				List<string> items = new List<string>(5);
				
				if (mEDchosen) {
					items.Add("f8b8c525018745ccbccc1db9598913a6");
				}
				if (mEBchosen) {
					items.Add("83ea8d08a3ff421aa047213235c2d573");
				}
				if (mCSchosen) {
					items.Add("b32908f00f0c41a489fde2e96c669171");
				}
				if (mCLchosen) {
					items.Add("8b8fb1b665af41f9842515220853f65d");
				}
				// Adds the training item once per missing form step, so the purchase holds the
				// same multiple RefreshLook prices; with Form 0.5 the item appears three times.
				for (int i = 0; i < Mathf.CeilToInt((1f - (float)WebServiceParameters.Form) * numberOfStepsInForm); ++i) {
					if (mMTchosen) {
						items.Add("9f4024e925124cb3b0e0132a1e8dd0bd");
					}
				}
				
				expectCost = buy;
				// The result is polled in Update, which lowers the spinner raised on the next line
				// on both success and failure.
				mBuyResult = WebServices.BuyItems(tmpSessionID, items, expectCost);
				
				SpinningFootballManager.IncreaseSpinningFootball();
				
			}
			else {
				// buy some money
				GetTokensManager.NeedMoreMoney = true;
				GetTokensManager.ShowGetTokens();
			}
			
		}
		else {
			
			// no additional cost, so just start the challenge
			mStarting = true;
			// A zero or absent Joined key means this challenge was never started here: the Join
			// action runs first and the Play action inside its callback, and only after
			// InitializeSession is the key set to a non-zero value so later starts skip Join.
			if (PlayerPrefs.GetInt("Joined" + SelectChallengeManager.CurrentlySelectedChallengeGuid, 0) <= 0) {
				OpenGraphCentral.ActOnChallenge(OGC.Join, SelectChallengeManager.CurrentlySelectedChallengeGuid, string.Empty, () => {
					// OpenGraph Action
					OpenGraphCentral.ActOnChallenge(OGC.Play, SelectChallengeManager.CurrentlySelectedChallengeGuid, string.Empty, () => {
						// Go next
						GameplayControl.InitializeSession(tmpSessionID, ChallengeDataHandler.GetData(SelectChallengeManager.CurrentLeague), PlayerManager.CurrentPlayer);
						
						// Record whether the user has played a challenge
						PlayerPrefs.SetInt("Joined" + SelectChallengeManager.CurrentlySelectedChallengeGuid, 7);
					});
				});
			}
			else {
				// normal process
				OpenGraphCentral.ActOnChallenge(OGC.Play, SelectChallengeManager.CurrentlySelectedChallengeGuid, string.Empty, () => {
					// OpenGraph Action
					if (SelectChallengeManager.CurrentLeague > 0) {
						// Leagues above zero also send a one-time Participate action per challenge
						// and league; this key is written before the action is sent.
						if (PlayerPrefs.GetInt("PartIn" + SelectChallengeManager.CurrentlySelectedChallengeGuid + ((int)SelectChallengeManager.CurrentLeague).ToString(), 0) <= 0) {
							// Record whether the user has played a challenge
							PlayerPrefs.SetInt("PartIn" + SelectChallengeManager.CurrentlySelectedChallengeGuid + ((int)SelectChallengeManager.CurrentLeague).ToString(), 7);
							OpenGraphCentral.ActOnLeague(OGC.Participate, SelectChallengeManager.CurrentlySelectedChallengeGuid, (int)SelectChallengeManager.CurrentLeague, string.Empty, () => {
								// Go next
								GameplayControl.InitializeSession(tmpSessionID, ChallengeDataHandler.GetData(SelectChallengeManager.CurrentLeague), PlayerManager.CurrentPlayer);
							});
						}
						else {
							// Go next
							GameplayControl.InitializeSession(tmpSessionID, ChallengeDataHandler.GetData(SelectChallengeManager.CurrentLeague), PlayerManager.CurrentPlayer);
						}
					}
					else {
						// Go next
						GameplayControl.InitializeSession(tmpSessionID, ChallengeDataHandler.GetData(SelectChallengeManager.CurrentLeague), PlayerManager.CurrentPlayer);
					}
				});
			}
		}
	}
	
	/// <summary>
	/// Static, so it is shared by all instances; the value stored here is the session id used for
	/// both the purchase and GameplayControl.InitializeSession.
	/// </summary>
	public static string TmpSessionID {
		get { return tmpSessionID; }
		set { tmpSessionID = value; }
	}
	
	/// <summary>
	/// Polls the pending purchase. On failure it lowers the spinner and clears the request; with no
	/// network it also returns to the splash screen, otherwise HandleError runs first. On success
	/// it stores the credits the server reports, registers the chosen bonuses, marks form full if
	/// training was bought, and starts the challenge through the same steps Play uses for a free
	/// boost.
	/// </summary>
	void Update() {
		
		if (mAmountOfTokens != Wallet.Credits) {
			// credits have changed
			mAmountOfTokens = Wallet.Credits;
		}
		
		if (mBuyResult != null && mBuyResult.IsDone) {
			
			if (mBuyResult.Success == false) {
				
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					// no connections
					mBuyResult = null;
					// hide Loading Indication
					SpinningFootballManager.DecreaseSpinningFootball();
					// back to menu
					MenuManager.GoToMenuScreen("_01Splash");
					return;
				}
				
				HandleError();
				mBuyResult = null;
				// hide Loading Indication
				SpinningFootballManager.DecreaseSpinningFootball();
				return;
				
			}
			
			// the purchase is done
			// update local credit count
			Wallet.SetCredits(int.Parse(mBuyResult.Data["CreditsLeft"].ToString()));
			
			// Indicators
			if (mEDchosen) {
				// Drink and bar add timing bonuses, shoes and laces add angle bonuses, each with
				// the value 0.1 and the same item identifier used for its purchase.
				BonusData.AddBonus(new Bonus(BonusItemName.EnergyDrink, BonusType.Timing, 0.1, "f8b8c525018745ccbccc1db9598913a6"));
			}
			if (mEBchosen) {
				BonusData.AddBonus(new Bonus(BonusItemName.EnergyBar, BonusType.Timing, 0.1, "83ea8d08a3ff421aa047213235c2d573"));
			}
			if (mCSchosen) {
				BonusData.AddBonus(new Bonus(BonusItemName.CustomShoes, BonusType.Angle, 0.1, "b32908f00f0c41a489fde2e96c669171"));
			}
			if (mCLchosen) {
				BonusData.AddBonus(new Bonus(BonusItemName.CustomShoelaces, BonusType.Angle, 0.1, "8b8fb1b665af41f9842515220853f65d"));
			}
			if (mMTchosen) {
				// Form is set to full locally, so a later RefreshLook shows training as
				// unavailable.
				WebServiceParameters.Form = 1d;
			}
			
			// hide Loading Indication
			SpinningFootballManager.DecreaseSpinningFootball();
			
			// Set before the start actions so Play ignores further presses while they complete.
			mStarting = true;
			if (PlayerPrefs.GetInt("Joined" + SelectChallengeManager.CurrentlySelectedChallengeGuid, 0) <= 0) {
				OpenGraphCentral.ActOnChallenge(OGC.Join, SelectChallengeManager.CurrentlySelectedChallengeGuid, string.Empty, () => {
					// OpenGraph Action
					OpenGraphCentral.ActOnChallenge(OGC.Play, SelectChallengeManager.CurrentlySelectedChallengeGuid, string.Empty, () => {
						// Go next
						GameplayControl.InitializeSession(tmpSessionID, ChallengeDataHandler.GetData(SelectChallengeManager.CurrentLeague), PlayerManager.CurrentPlayer);
						
						// Record whether the user has played a challenge
						PlayerPrefs.SetInt("Joined" + SelectChallengeManager.CurrentlySelectedChallengeGuid, 7);
					});
				});
			}
			else {
				// normal process
				OpenGraphCentral.ActOnChallenge(OGC.Play, SelectChallengeManager.CurrentlySelectedChallengeGuid, string.Empty, () => {
					// OpenGraph Action
					if (SelectChallengeManager.CurrentLeague > 0) {
						if (PlayerPrefs.GetInt("PartIn" + SelectChallengeManager.CurrentlySelectedChallengeGuid + ((int)SelectChallengeManager.CurrentLeague).ToString(), 0) <= 0) {
							// Record whether the user has played a challenge
							PlayerPrefs.SetInt("PartIn" + SelectChallengeManager.CurrentlySelectedChallengeGuid + ((int)SelectChallengeManager.CurrentLeague).ToString(), 7);
							OpenGraphCentral.ActOnLeague(OGC.Participate, SelectChallengeManager.CurrentlySelectedChallengeGuid, (int)SelectChallengeManager.CurrentLeague, string.Empty, () => {
								// Go next
								GameplayControl.InitializeSession(tmpSessionID, ChallengeDataHandler.GetData(SelectChallengeManager.CurrentLeague), PlayerManager.CurrentPlayer);
							});
						}
						else {
							// Go next
							GameplayControl.InitializeSession(tmpSessionID, ChallengeDataHandler.GetData(SelectChallengeManager.CurrentLeague), PlayerManager.CurrentPlayer);
						}
					}
					else {
						// Go next
						GameplayControl.InitializeSession(tmpSessionID, ChallengeDataHandler.GetData(SelectChallengeManager.CurrentLeague), PlayerManager.CurrentPlayer);
					}
				});
			}
			
			// Cleared after the start actions are sent, so this branch runs once per purchase.
			mBuyResult = null;
		}
		
	}
	
	void HandleError() {
		
		if (mStartResult != null) {
			// if start fails
		}
		
		if (mBuyResult != null) {
			// if buy fails
		}
		
	}
	
}
