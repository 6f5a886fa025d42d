/*
 * Fills the profile screen. The first enable maps ten score, competition and date texts into rows
 * by the numbers in their names. When an account is logged in, each enable fills the name,
 * supporter title, title icon and high-score rows.
 */
using UnityEngine;

/// <summary>
/// Groups the three texts of one high-score row.
/// </summary>
public class ScoreListHolder
{
    public SpriteText mScore;
    public SpriteText mCompetitionName;
    public SpriteText mDate;
}

public class ProfileMenuManager : MonoBehaviour 
{
    public SpriteText mNameDisplay;
    public SpriteText mSupporterTitle;
    public GameObject[] mSupporterTitleIcons;
    
    public Transform mScoreRoot;
    public Transform mCompetitionNameRoot;
    public Transform mDateRoot;

    private ScoreListHolder[] mHighScores;
    private void OnEnable()
    {
        if (mHighScores == null)
        {
            // A missing root logs an error and returns before any values are set, leaving
            // mHighScores null, so the next enable tries again.
            if (mScoreRoot == null || mCompetitionNameRoot == null || mDateRoot == null)
            {
                Debug.LogError("Missing one of the roots for the highscore list!");
                return;
            }

            mHighScores = new ScoreListHolder[10];
            for (int i = 0; i < mHighScores.Length; i++)
            {
                mHighScores[i] = new ScoreListHolder();
            }
            SpriteText[] spriteTexts = mScoreRoot.GetComponentsInChildren<SpriteText>();
            for (int i = 0; i < 10; i++)
            {
                // Under all three roots, there must be at least ten SpriteText children named
                // "Score" plus a row number from 0 to 9; "Score3", for example, fills row 3.
                mHighScores[int.Parse(spriteTexts[i].name.Replace("Score", string.Empty))].mScore = spriteTexts[i];
            }

            spriteTexts = mCompetitionNameRoot.GetComponentsInChildren<SpriteText>();
            for (int i = 0; i < 10; i++)
            {
                mHighScores[int.Parse(spriteTexts[i].name.Replace("Score", string.Empty))].mCompetitionName = spriteTexts[i];
            }

            spriteTexts = mDateRoot.GetComponentsInChildren<SpriteText>();
            for (int i = 0; i < 10; i++)
            {
                mHighScores[int.Parse(spriteTexts[i].name.Replace("Score", string.Empty))].mDate = spriteTexts[i];
            }
        }
       
        if (!AccountHandler.IsLoggedIn)
        {
            SetDefaults();
        }
        else
        {
            SetValues();
        }
    }

    void SetDefaults()
    {

    }

    void SetValues()
    {
        // An empty display name leaves whatever text is already shown.
        if (!string.IsNullOrEmpty(AccountHandler.DisplayName))
        {
            mNameDisplay.Text = AccountHandler.DisplayName;
        }

        mSupporterTitle.Text = SupporterTitleHandler.GetTitle();
        
        // Only the icon whose position equals CurrentTitle is shown; an out-of-range title hides
        // them all.
        int title = SupporterTitleHandler.CurrentTitle;
        for (int i = 0; i < mSupporterTitleIcons.Length; i++)
        {
            mSupporterTitleIcons[i].SetActive(i == title);
        }

        ScoreListEntry[] scores = HighscoreHandler.GetHighscores();

        // Entries map to rows by position, so the list must hold no more than ten; rows past its
        // length keep their earlier text.
        for (int i = 0; i < scores.Length; i++)
        {
            AddToScoreList(i, scores[i]);
        }
    }

    void AddToScoreList(int index, ScoreListEntry score)
    {
        if (mHighScores == null)
            return;

        // A null entry blanks all three texts of its row.
        if (score == null)
        {
            mHighScores[index].mScore.Text = string.Empty;
            mHighScores[index].mCompetitionName.Text = string.Empty;
            mHighScores[index].mDate.Text = string.Empty;
        }
        else
        {
            mHighScores[index].mScore.Text = NumberStringFormat.Format(score.mScore);
            mHighScores[index].mCompetitionName.Text = score.mCompetitionName;
            mHighScores[index].mDate.Text = score.mDate;
        }
    }
}
