/*
 * Each frame finds the screen whose x position is closest to this object's x at Awake and shows
 * that screen's arrow group, hiding the group shown before.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenArrowGroup
{
    public GameObject[] mArrows;

    public void SetActive(bool state)
    {
        for(int i = 0; i < mArrows.Length; i++)
        {
            mArrows[i].SetActive(state);
        }
    }
}

public class SettingsArrowManager : MonoBehaviour
{
    public Transform[] mScreens;
    public ScreenArrowGroup[] mScreenArrows;

    int mCurrentIndex = -1;
    int mPrevIndex = -1;

    float mTargetX;
    float mClosest;
    float mDistance;

    void Awake()
    {
        mTargetX = transform.position.x;

        // All groups start hidden, and mCurrentIndex -1 means none is shown yet.
        for(int i = 0; i < mScreenArrows.Length; i++)
        {
            mScreenArrows[i].SetActive(false);
        }
    }

    void Update()
    {
        mClosest = float.MaxValue;
        mPrevIndex = mCurrentIndex;
        for (int i = 0; i < mScreens.Length; i++)
        {

            mDistance = Mathf.Abs(mScreens[i].position.x - mTargetX);

            // Strict less-than keeps the first screen on ties; mScreenArrows needs an entry for
            // every screen index.
            if(mDistance < mClosest)
            {
                mClosest = mDistance;
                mCurrentIndex = i;
            }
        }

        if(mCurrentIndex != mPrevIndex)
        {
            if (mPrevIndex != -1)
            {
                mScreenArrows[mPrevIndex].SetActive(false);
            }
            mScreenArrows[mCurrentIndex].SetActive(true);
        }
    }
}
