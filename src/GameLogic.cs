using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static front for the gameplay scene. A session is a row of sets: each set sends the arrows of the
/// session's GameDataSet, a swipe answers the oldest live arrow, and the set ends with a shot.
/// </summary>
public class GameLogic : MonoBehaviour {
	private static GameLogic Instance;

	/// <summary>One arrow object per ArrowDirection, shown while such an arrow is live.</summary>
	public GameObject[] mArrows;
	/// <summary>Played before each set. An event of its clip sends StartSetNow to a StartSetProxy.</summary>
	public Animation mSetIntro;
	public string mSetIntroName = "anim_set_intro";
	public int mShotsPerSession = 3;
	public float mAfterShotDelay = 2f;
	public float mMinSwipeLength = 20f;
	public string mNextShotScreen = "_08NextShot";
	public string mRetryScreen = "_10Retry";
	public ScoreSummaryManager mScoreSummary;

	private class Arrow {
		public ArrowDirection mDirection;
		public float mAge;
	}

	private readonly List<Arrow> mLive = new List<Arrow>();
	private ArrowDirection[] mSet = new ArrowDirection[0];
	private int mNextArrow;
	private float mDispatchTimer;
	private bool mRunning;
	private bool mGoal;
	private Vector3 mSwipeStart;

	private static int mScore;
	private static int mSetStartScore;
	/// <summary>The crowd points shown when the set began: after a retry, those kept at the last success.</summary>
	private static int mSetStartPoints;
	private static int mPoints;
	private static readonly List<ScoreSummaryManager.ShotIndicator> mShots = new List<ScoreSummaryManager.ShotIndicator>();

	public static bool IsPractise { get { return string.IsNullOrEmpty(GameplayControl.SessionID); } }
	public static double CurrentChallengeHighscore { get; set; }

	public static string GetSessionID() {
		return GameplayControl.SessionID;
	}

	private void Awake() {
		Instance = this;
	}

	private void Start() {
		mScore = 0;
		mPoints = 0;
		mShots.Clear();
		ComboCalculator.Reset(false);
		mSetIntro.Play(mSetIntroName);
	}

	#region static
	public static void StartSetNow() {
		Instance.LStartSet();
	}

	public static void BeginNextSet() {
		MenuManager.ShowNoMenu();
		ComboCalculator.Reset(true);
		FeedbackHandler.Reset(true);
		Instance.mSetIntro.Play(Instance.mSetIntroName);
	}

	/// <summary>
	/// Plays the missed set again: its shot is taken back and the score and points from before it
	/// are restored.
	/// </summary>
	public static void RetrySet() {
		mShots.RemoveAt(mShots.Count - 1);
		mScore = mSetStartScore;
		ComboCalculator.Reset(false);
		FeedbackHandler.Reset(false);
		Instance.mSetIntro.Play(Instance.mSetIntroName);
	}

	/// <summary>
	/// A challenge's score goes to the server and the highscores. The points of every goal go to
	/// the wallet.
	/// </summary>
	public static void SessionDone() {
		if (!IsPractise) {
			WebServices.ReportScore(GetSessionID(), mScore);
			HighscoreHandler.AddScore(mScore, SelectChallengeManager.CurrentlySelectedChallengeName);
		}
		Wallet.Points += mPoints;
		mPoints = 0;
	}

	public static void ConfigScoreSummary() {
		Instance.mScoreSummary.mTotalScore.Text = NumberStringFormat.Format(mScore);
		Instance.mScoreSummary.mSubTitle.Text = IsPractise ? NeoLanguageManager.Get("SCORE_SUMMARY_PRACTICE") : SelectChallengeManager.CurrentlySelectedChallengeName;
		HintController.ShowHint(!IsPractise);
	}
	#endregion

	private void LStartSet() {
		GameDataSet data = GameplayControl.Data;
		mSet = (ArrowDirection[])data.mDirections.Clone();
		if (data.mRandomArrowDispersal) {
			for (int i = mSet.Length - 1; i > 0; --i) {
				int j = Random.Range(0, i + 1);
				ArrowDirection swap = mSet[i];
				mSet[i] = mSet[j];
				mSet[j] = swap;
			}
		}
		mNextArrow = 0;
		mDispatchTimer = 0f;
		mLive.Clear();
		mSetStartScore = mScore;
		mSetStartPoints = FeedbackHandler.GatheredPoints;
		PowerBar.Reset(mSet.Length);
		FootballHandler.Reset();
		CrowdExcitment.Deactivate();
		HintController.Hide();
		AvatarHandler.Initiate(GameplayControl.Player.mAvatar);
		mRunning = true;
	}

	private void Update() {
		if (!mRunning) return;
		GameDataSet data = GameplayControl.Data;

		for (int i = 0; i < mLive.Count; ++i) mLive[i].mAge += Time.deltaTime;
		// An arrow left unanswered for its whole life counts as a miss.
		while (mLive.Count > 0 && mLive[0].mAge >= data.mArrowLifetime) Answer(0.0);

		if (mNextArrow < mSet.Length) {
			mDispatchTimer -= Time.deltaTime;
			if (mDispatchTimer <= 0f) {
				mLive.Add(new Arrow { mDirection = mSet[mNextArrow++] });
				mDispatchTimer += data.mArrowDispatchDelay;
			}
		}

		if (Input.GetMouseButtonDown(0)) mSwipeStart = Input.mousePosition;
		if (Input.GetMouseButtonUp(0)) {
			Vector3 swipe = Input.mousePosition - mSwipeStart;
			if (swipe.magnitude >= mMinSwipeLength && mLive.Count > 0) Answer(Rate(mLive[0], swipe, data.mArrowLifetime));
		}

		for (int i = 0; i < mArrows.Length; ++i) {
			bool shown = mLive.Exists(a => (int)a.mDirection == i);
			if (mArrows[i].activeSelf != shown) mArrows[i].SetActive(shown);
		}

		if (mNextArrow >= mSet.Length && mLive.Count == 0) Shoot();
	}

	/// <summary>
	/// Direction: 1 along the arrow, 0 at right angles or against it. Timing: 1 in the middle of the
	/// arrow's life, 0 at its ends. The bonuses close the gap to 1 by their share.
	/// </summary>
	private static double Rate(Arrow arrow, Vector3 swipe, float lifetime) {
		Vector3 wanted = arrow.mDirection == ArrowDirection.Up ? Vector3.up : arrow.mDirection == ArrowDirection.Down ? Vector3.down : arrow.mDirection == ArrowDirection.Left ? Vector3.left : Vector3.right;
		double direction = Mathf.Clamp01(Vector3.Dot(swipe.normalized, wanted));
		double timing = Mathf.Clamp01(1f - Mathf.Abs(arrow.mAge / lifetime - 0.5f) * 2f);
		direction += (1.0 - direction) * BonusData.AngleBonus;
		timing += (1.0 - timing) * BonusData.TimingBonus;
		return direction * timing;
	}

	private void Answer(double result) {
		mLive.RemoveAt(0);
		FeedbackHandler.GiveFeedback(result);
		PowerBar.Add((float)result);
		FootballHandler.UpdatePosition(PowerBar.Value);
		mScore += Mathf.RoundToInt((float)result * 100f);
	}

	private void Shoot() {
		mRunning = false;
		mGoal = PowerBar.IsGoal();
		FootballHandler.Launch(mGoal);
		AvatarHandler.ToFinal();
		mShots.Add(mGoal ? ScoreSummaryManager.ShotIndicator.Goal : ScoreSummaryManager.ShotIndicator.Miss);
		Invoke("AfterShot", mAfterShotDelay);
	}

	private void AfterShot() {
		// The set ends once every token it launched has reached the crowd score.
		if (FeedbackHandler.TokensInFlight) {
			Invoke("AfterShot", 0.1f);
			return;
		}
		if (mGoal) mPoints += FeedbackHandler.GatheredPoints - mSetStartPoints;

		if (!mGoal && !IsPractise) {
			// The screen is shown first, so the retry controller on it has woken.
			MenuManager.GoToMenuScreen(mRetryScreen);
			RetryController.SetRetryScreen(mShots.ToArray(), PriceManager.Get("7a393b14fabb4b0987f6e7e8f08377a8"));
		}
		else if (mShots.Count >= mShotsPerSession) {
			SessionDone();
			ConfigScoreSummary();
			MenuManager.GoToMenuScreen("_09ScoreSummary");
		}
		else {
			MenuManager.GoToMenuScreen(mNextShotScreen);
		}
	}
}
