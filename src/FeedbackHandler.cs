/*
 * Turns each result into feedback: it picks a rating from the thresholds, shows that rating's
 * text, changes the avatar pose and feeds the rating to ComboCalculator. Each whole point the
 * combo value gains becomes a supporter token launched in a staggered burst, and
 * IncreaseCrowdPoints adds points to the crowd score. The current streak score chooses the active
 * excitement level. A scene instance registers as a static singleton in Awake, and the point
 * counters are static, so every caller shares them.
 */
using UnityEngine;

public class FeedbackHandler : MonoBehaviour {
	private const float TokenBurstTime = 0.1f;
	private static int mPrevPoints;
	private static FeedbackHandler Instance;


	public ExcitementLevel[] mExcitementLevels;
	public SoundEffect mMissSwipeSFX;
	public FeedbackText[] mFeedbackText;
	public SpriteText mCrowdScoreDisplay;
	public Transform mTickerGraphics;
	public AnimationCurve mTickerScalingCurve;
	public Transform mSupporterTokenTarget;
	public SupporterTokenFeedback[] mSupporterTokens;
	public SoundEffect mSupporterTokenSound;

	private int mCurrentExcitement;

	private Vector3 mOriginalTickerScale;
	private Vector3 mMaxTickerScale;
	private static int mGatheredPoints = 0;
	/// <summary>Points of launched tokens that have not reached the crowd score yet.</summary>
	private static int mTokensInFlight;
	private float mTokenDelay;

	public static int GatheredPoints {
		get { return mGatheredPoints; }
	}

	public static bool TokensInFlight {
		get { return mTokensInFlight > 0; }
	}

	public float mFlawless = 0.99f;
	public float mPerfect = 0.95f;
	public float mExcellent = 0.9f;
	public float mImpressive = 0.8f;
	public float mGreat = 0.7f;
	public float mGood = 0.6f;
	public float mOK = 0.5f;
	public float mClose = 0.4f;

	public int mTextCount = 3;
	
	private float mTickerTimer = 1f;
	public float mPitchIncrease = 0.05f;

	private void Awake() {
		Instance = this;

		if (mTickerGraphics != null) {
			mOriginalTickerScale = mTickerGraphics.localScale;
			mMaxTickerScale = mOriginalTickerScale * 2f;
		}
		
		// In practice mode the ticker and crowd score stay hidden, and Combo launches no tokens.
		if(GameLogic.IsPractise) {
			if (mTickerGraphics != null)
			{
				mTickerGraphics.gameObject.SetActive( false );
			}
			if (mCrowdScoreDisplay != null)
			{
				mCrowdScoreDisplay.gameObject.SetActive( false );
			}
		}
		
		for (int i = 0; i < mSupporterTokens.Length; ++i) {
			mSupporterTokens[i].Target = mSupporterTokenTarget;
		}
		
		mGatheredPoints = 0;
		mTokensInFlight = 0;
		mPrevPoints = 0;
		Reset(true);
		mCrowdScoreDisplay.Text = "0";
	}

	public static void GiveFeedback(double result) {
		if (Instance != null) Instance.LGiveFeedback(result);
	}
	
	private void LGiveFeedback(double result) {
		ResultRating rating = ResultRating.Oops;
		
		// The first threshold met wins: 0.92 is below 0.95 but at least 0.9, so it rates
		// Excellent; anything below mClose stays Oops.
		if(result >= mFlawless) { rating = ResultRating.Flawless; }
		else if(result >= mPerfect) { rating = ResultRating.Perfect; }
		else if(result >= mExcellent) { rating = ResultRating.Excellent; }
		else if(result >= mImpressive) { rating = ResultRating.Impressive; }
		else if(result >= mGreat) { rating = ResultRating.Great; }
		else if(result >= mGood) { rating = ResultRating.Good; }
		else if(result >= mOK) { rating = ResultRating.OK; }
		else if(result >= mClose) { rating = ResultRating.Close; }
		
		TextFeedback(rating);
		AvatarFeedback(rating);
		Combo(rating);
	}
	
	private void TextFeedback(ResultRating rating) {
		// The text array is indexed by the rating's numeric value, so its order must follow the
		// rating values.
		mFeedbackText[(int)rating].Activate();
	}
	
	private void AvatarFeedback(ResultRating rating) {
		AvatarHandler.Change(rating);
	}
	
	private void Combo(ResultRating rating) {
		double prev = ComboCalculator.ComboValue;
		ComboCalculator.AddResult(rating);
		// Only whole-number crossings count: going from 2.8 to 4.1 gives 4 minus 2, so two tokens.
		int diff = Mathf.FloorToInt((float)ComboCalculator.ComboValue) - Mathf.FloorToInt((float)prev);
		if (diff > 0 && !GameLogic.IsPractise) {
			mTokensInFlight += diff;
			for (int i = 0; i < diff; ++i) {
				// Delays add up, so two tokens fire 0.1 s and 0.2 s after any still pending; each
				// launch takes its 0.1 s back off.
				mTokenDelay += TokenBurstTime;
				Invoke("LaunchSupporterToken", mTokenDelay);
			}
			
			if (mSupporterTokenSound != null) SoundManager.RepeatWithPitching(mSupporterTokenSound.mSound, diff, TokenBurstTime, 1f, mPitchIncrease);
		}
		
		float score = (float)ComboCalculator.GetCurrentStreakScore();
		int index = 0;
		// Picks the highest index whose requirement the streak score meets, or level 0 if none
		// does.
		for (int i = mExcitementLevels.Length-1; i >= 0; --i) {
			if (score >= mExcitementLevels[i].mScoreRequirement) {
				index = i;
				break;
			}
		}

		if (mCurrentExcitement != index) {
			mExcitementLevels[mCurrentExcitement].Deactivate();
			mCurrentExcitement = index;
			mExcitementLevels[mCurrentExcitement].Activate();
			// Dropping back to level 0 plays the miss sound.
			if (mCurrentExcitement == 0) {
				mMissSwipeSFX.Play();
			}
		}
	}
	
	private void Update() {
		if (mTickerTimer >= 1f) return;
		// After each score increase the ticker scales for one second along its curve, between its
		// normal and double size.
		mTickerTimer += Time.deltaTime;

		if (mTickerGraphics != null) mTickerGraphics.localScale = Vector3.Lerp(mOriginalTickerScale, mMaxTickerScale, mTickerScalingCurve.Evaluate(mTickerTimer));
	}
	
	public static void Reset(bool success) {
		// On success, the points gathered so far are stored before the count starts over.
		if (success) mPrevPoints = mGatheredPoints;
		mGatheredPoints = 0;
		if (Instance != null && Instance.mCrowdScoreDisplay != null) Instance.mCrowdScoreDisplay.Text = "0";
		Instance.mTickerTimer = 1f;
		if (Instance.mTickerGraphics != null) Instance.mTickerGraphics.localScale = Instance.mOriginalTickerScale;
		for (int i = 0; i < Instance.mExcitementLevels.Length; ++i) {
			Instance.mExcitementLevels[i].Deactivate();
		}
		Instance.mExcitementLevels[0].Activate();
		Instance.mCurrentExcitement = 0;
		
		// On failure the score goes back to the value stored by the last successful reset,
		// dropping the points of the failed attempt.
		if (!success) {
			mGatheredPoints = mPrevPoints;
			Instance.mCrowdScoreDisplay.Text = mGatheredPoints.ToString();
		}
	}
	
	private void LaunchSupporterToken() {
		LaunchSupporterTokens(1);
		mTokenDelay -= TokenBurstTime;
	}
	
	private void LaunchSupporterTokens(int amount) {
		for (int i = 0; i < mSupporterTokens.Length && amount > 0; ++i) {
			if (!mSupporterTokens[i].IsActive) {
				mSupporterTokens[i].Launch();
				amount--;
			}
		}

		// Points for which no free token exists are counted at once.
		if (amount > 0) IncreaseCrowdPoints(amount);
	}
	
	public static void IncreaseCrowdPoints(int points) {
		mGatheredPoints += points;
		// TokensInFlight stays true until every launched point has been counted here.
		mTokensInFlight -= points;
		Instance.mCrowdScoreDisplay.Text = mGatheredPoints.ToString();
		Instance.mTickerTimer = 0f;
	}
}
