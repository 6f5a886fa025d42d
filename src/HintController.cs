/*
 * Shows a single sliding hint line through a static instance that each Awake overwrites. For a
 * challenge with no network it shows the offline message with a red mark. Otherwise it shows a
 * random localized key, mKeyName plus an index from 0 to mHintCount - 1, e.g. HINT_0 to HINT_2 for
 * a count of 3, with a yellow mark, and slides out instead when the count is zero or less.
 */
using UnityEngine;

public class HintController : MonoBehaviour {
	
	public string mKeyName = "HINT_";
	public int mHintCount = 0;
	public SpriteText mSprite;
	public SpriteText mExclamationMark;
	
	public Animation mAnimation;
	public string mSlideInName;
	public string mSlideOutName;
	
	static HintController Instance;
	
	// Use this for initialization
	void Awake() {
		Instance = this;
	}
	
	public static void ShowHint(bool isChallenge) {
		if (Instance != null) {
			Instance.LShowHint(isChallenge);
		}
	}
	
	public static void Hide() {
		if (Instance != null) {
			Instance.LHide();
		}
	}
	
	public void LShowHint(bool isChallenge) {
		
		if (isChallenge && Application.internetReachability == NetworkReachability.NotReachable) {
			mExclamationMark.Color = Color.red;
			mSprite.Text = NeoLanguageManager.Get("SCORE_SUMMARY_OFFLINE_MESSAGE");
			if (mAnimation != null) {
				mAnimation.Play(mSlideInName);
			}
		}
		else {
			if (mHintCount <= 0) {
				LHide();
				return;
			}
			
			mExclamationMark.Color = Color.yellow;
			mSprite.Text = NeoLanguageManager.Get(mKeyName + Random.Range(0, mHintCount).ToString());
			if (mAnimation != null) {
				mAnimation.Play(mSlideInName);
			}
		}
		
	}
	
	public void LHide() {
		mSprite.Text = string.Empty;
		if (mAnimation != null) {
			mAnimation.Play(mSlideOutName);
		}
	}
	
}
