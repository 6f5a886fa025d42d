/*
 * Sets up a snapping scroll list of settings pages and keeps its left and right arrow buttons in
 * step with the snapped page. Setup runs once, shortly after the first enable, and adds the
 * account, game and language pages in that order when each is used. The arrow state is then
 * refreshed every 0.2 seconds and on each later enable. Static calls go to the most recently
 * enabled instance.
 */
using UnityEngine;

public class SettingsManager : MonoBehaviour
{
    public bool mUseAccountSettings = true;
    public bool mUseGameSettings = true;
    private bool mUseLanguageSettings;

    public GameObject mAccountSettingsContainer;
    public GameObject mGameSettingsContainer;
    public GameObject mLanguageSettingsContainer;

    public GameObject mLeftButton;
    public GameObject mRightButton;

    public UIScrollList mSettingsScrollList;

    private GameObject mGO;

    public static SettingsManager Instance;
    private bool mHasInitiated = false;
    public void Start()
    {
        mGO = gameObject;
        InvokeRepeating("LUpdateList", 0.01f, 0.2f);
    }

    public void OnEnable()
    {
        // Each enable takes over Instance, so the static calls reach the panel enabled last.
        Instance = this;
        if (!mHasInitiated)
        {
            Invoke("Initiate", 0.01f);
        }
        else
        {
            LUpdateList();
        }
    }

    void Initiate()
    {
        // The language page appears only when more than one language is available.
        mUseLanguageSettings = TeamCentralControl.AvailableLanguages.Length > 1;

        int containerCount = 0;
        containerCount += mUseAccountSettings ? 1: 0;
        containerCount += mUseGameSettings ? 1:0;
        containerCount += mUseLanguageSettings ? 1 : 0;

        // sceneItems is sized to the pages in use, for example two when only one language exists;
        // itemcounter fills it without gaps.
        mSettingsScrollList.sceneItems = new GameObject[containerCount];
        int itemcounter = 0;
        if (mUseAccountSettings)
        {
            mSettingsScrollList.sceneItems[itemcounter] = mAccountSettingsContainer;
            mSettingsScrollList.AddItem(mSettingsScrollList.sceneItems[itemcounter]);
            itemcounter++;
        }

        if (mUseGameSettings)
        {
            mSettingsScrollList.sceneItems[itemcounter] = mGameSettingsContainer;
            mSettingsScrollList.AddItem(mSettingsScrollList.sceneItems[itemcounter]);
            itemcounter++;
        }

        if (mUseLanguageSettings)
        {
            mSettingsScrollList.sceneItems[itemcounter] = mLanguageSettingsContainer;
            mSettingsScrollList.AddItem(mSettingsScrollList.sceneItems[itemcounter]);
            itemcounter++;
        }

        mSettingsScrollList.SetSelectedItem(0);

        mAccountSettingsContainer.SetActive(mUseAccountSettings);
        mGameSettingsContainer.SetActive(mUseGameSettings);
        mLanguageSettingsContainer.SetActive(mUseLanguageSettings);

        mLeftButton.SetActive(false);
        mRightButton.SetActive(false);

        LUpdateList();
        mHasInitiated = true;
    }

    public static void SetSelectedItem(int Index)
    {
        Instance.mSettingsScrollList.SetSelectedItem(Index);
    } 
    
    public static void UpdateList()
    {
        Instance.LUpdateList();
    }

    

    void LUpdateList()
    {
        // mGO is assigned in Start; this runs only from Initiate, the repeating invoke or a later
        // enable, all of which come after Start.
        if (!mGO.activeInHierarchy)
        { return; }

        if (mSettingsScrollList.SnappedItem == null)
        {
            mSettingsScrollList.ScrollToItem(0, 0.25f);
        }
        int currentSnappedIndex = mSettingsScrollList.SnappedItem.Index;
        // The first page shows only the right arrow, the last only the left, and any other both.
        // With a single page the first branch wins, leaving only the right arrow.
        if (currentSnappedIndex == 0)
        {
            mLeftButton.SetActive(false);
            mRightButton.SetActive(true);
        }
        else if (currentSnappedIndex == mSettingsScrollList.sceneItems.Length - 1)
        {
            mLeftButton.SetActive(true);
            mRightButton.SetActive(false);
        }
        else
        {
            mLeftButton.SetActive(true);
            mRightButton.SetActive(true);
        }
    }
}
