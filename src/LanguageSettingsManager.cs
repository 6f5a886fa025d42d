/*
 * Builds one language button per available language under mButtonsRoot the first time it is
 * enabled and lays them out in rows of four. On every enable it marks the button whose name equals
 * the loaded language. Choosing a language loads it, re-marks every button and refreshes all texts
 * and their font fitting.
 */
using UnityEngine;

public class LanguageSettingsManager : MonoBehaviour
{
	public LanguageSettingButton mLanguageButtonPrefab;
	public Transform mButtonsRoot;

	public int mMaxHorizontalButtons;
	public float mMaxHorizontal;
	public float mHorizontalSpacing;
	public float mVerticalSpacing;

	private bool mHasCreated = false;

	private LanguageSettingButton[] mButtons;

	public static LanguageSettingsManager Local;
	void Awake()
	{
		// The first instance keeps the static Local slot.
		if (Local == null) Local = this;
	}

	void OnEnable()
	{
		if (!mHasCreated)
		{
			Create();
		}

		string chosenLanguage = NeoLanguageManager.UsedLanguage;

		for (int i = 0; i < mButtons.Length; i++)
		{
			mButtons[i].Initiate(this, i, mButtons[i].name == chosenLanguage);
		}
	}

	void Create()
	{
		string[] languages = TeamCentralControl.AvailableLanguages;

		mButtons = new LanguageSettingButton[languages.Length];
		for (int i = 0; i < mButtons.Length; i++)
		{
			//This is for supporting more than one line
			float itemsThisRow = Mathf.Min(4, mButtons.Length - (i / 4) * 4);
			// pos is the centre of each slot in its row as a fraction of mMaxHorizontal. For
			// example, six languages give -0.375, -0.125, 0.125 and 0.375 in row 0, then -0.25 and
			// 0.25 in row 1, which sits mVerticalSpacing lower.
			float pos = (i % 4 + 0.5f) * (1f / itemsThisRow) - 0.5f;
			float verticalPos = (i / 4);

			// The buttons are children of mButtonsRoot, so their offsets start from its origin.
			Vector3 position = Vector3.zero;
			position.x = mMaxHorizontal * pos;
			position.y = position.y - mVerticalSpacing * verticalPos;
			position.z = -1.1f;

			mButtons[i] = Instantiate(mLanguageButtonPrefab) as LanguageSettingButton;
			mButtons[i].transform.parent = mButtonsRoot;
			mButtons[i].transform.localPosition = position;
			mButtons[i].SetLanguage(languages[i]);
		}

		mHasCreated = true;
	}

	public static void ChooseS(string language)
	{
		NeoLanguageManager.Load(language);
		DebugManager.Log("Language", "Choosing language: " + language);
		TextGetTag.UpdateAllTexts();
		FitSpriteTextFontSize.FitAllTexts();
		// The static path also reports the choice to LanguageChoicePopup, which Choose does not.
		LanguageChoicePopup.Chose();
	}

	public void Choose(int index)
	{
		// index must fall within mButtons, which exists only after Create has run.
		NeoLanguageManager.Load(mButtons[index].name);
		DebugManager.Log("Language", "Choosing language: " + mButtons[index].name);
		string chosenLanguage = NeoLanguageManager.UsedLanguage;
		DebugManager.Log("Language", chosenLanguage);
		for (int i = 0; i < mButtons.Length; i++)
		{
			mButtons[i].Initiate(this, i, mButtons[i].name == chosenLanguage);
		}

		TextGetTag.UpdateAllTexts();
		FitSpriteTextFontSize.FitAllTexts();
	}
}
