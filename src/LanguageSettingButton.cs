/*
 * A language button that keeps its language as its GameObject name and shows the flag material
 * listed for that language. It shows its selected or unselected look by comparing that name with
 * NeoLanguageManager.UsedLanguage.
 */
using System;
using UnityEngine;

public class LanguageSettingButton : MonoBehaviour
{
	public GameObject mSelected;
	public GameObject mNotSelected;

	public Renderer mFlagRenderer;
	public LanguageFlag[] mFlagMaterials;

	private int mIndex;
	private LanguageSettingsManager mManager;

	private bool mHasInitialized = false;

	[Serializable]
	public class LanguageFlag
	{
		public string Language;
		public Material Flag;
	}

	void OnEnable()
	{
		if (mHasInitialized)
		{
			// Refreshes only after Initiate has run once, since Initiate sets the first state.
			UpdateState(name == NeoLanguageManager.UsedLanguage);
		}
	}

	public void UpdateState(bool Active)
	{
		if (Active)
		{
			mSelected.SetActive(true);
			mNotSelected.SetActive(false);
		}
		else
		{
			mSelected.SetActive(false);
			mNotSelected.SetActive(true);
		}
	}

	public void Initiate(LanguageSettingsManager manager, int index, bool chosen)
	{
		mManager = manager;
		mIndex = index;

		mSelected.SetActive(chosen);
		mNotSelected.SetActive(!chosen);

		// This overrides the chosen flag just applied, so the final look follows the loaded
		// language.
		UpdateState(name == NeoLanguageManager.UsedLanguage);
		mHasInitialized = true;
	}

	public void SetLanguage(string language)
	{
		name = language;

		for (int i = 0; i < mFlagMaterials.Length; i++)
		{
			// Each matching entry that has a flag, while a renderer is set, assigns the material,
			// so the last match wins.
			if (language == mFlagMaterials[i].Language && mFlagMaterials[i].Flag != null && mFlagRenderer != null)
			{
				mFlagRenderer.material = mFlagMaterials[i].Flag;
			}
		}
	}

	public void Click()
	{
		SyncedWebLanguageRequester.Sync();
		// With a manager the choice goes by index; without one the language is loaded through the
		// static path by name.
		if (mManager != null)
		{
			mManager.Choose(mIndex);
		}
		else
		{
			LanguageSettingsManager.ChooseS(name);
		}

		UpdateState(name == NeoLanguageManager.UsedLanguage);
	}
}
