/*
 * On enable, shows the stored version with a suffix chosen by app status: none for LIVE, "s" for
 * STAGING, "d" for TEST. Any other status, or a missing reference, leaves the text unchanged.
 */
using UnityEngine;

public class VersionNumber : MonoBehaviour {

    public SpriteText mSpriteText;
    public VersionStorage mStorage;

    void OnEnable()
    {
        if(mSpriteText != null && mStorage != null)
        {
            switch(TeamCentralControl.AppStatus)
            {
                case AppStatus.LIVE:
                    mSpriteText.Text = mStorage.mVersion;
                    break;
                case AppStatus.STAGING:
                    mSpriteText.Text = mStorage.mVersion + "s";
                    break;
                case AppStatus.TEST:
                    mSpriteText.Text = mStorage.mVersion + "d";
                    break;
            }
        }
    }
}
