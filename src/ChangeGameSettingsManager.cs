/*
 * Drives a settings panel where each option has an on and an off indicator object. Each setter
 * shows one indicator, hides its partner and writes the matching global setting. Init reads those
 * globals back, so the indicators show the current state each time the panel is enabled.
 */
using UnityEngine;

public class ChangeGameSettingsManager : MonoBehaviour {

    public GameObject mCartoonsOn;
    public GameObject mCartoonsOff;
    public GameObject mHowToPlayOn;
    public GameObject mHowToPlayOff;
    public GameObject mSFXOn;
    public GameObject mSFXOff;
    public GameObject mMusicOn;
    public GameObject mMusicOff;
    public GameObject mQualityHigh;
    public GameObject mQualityLow;
    public GameObject mNotificationsOn;
    public GameObject mNotificationsOff;

    public void SetCartoonsOn()
    {
        mCartoonsOn.SetActive(true);
        mCartoonsOff.SetActive(false);
        CartoonPlayer.CartoonEnabled = true;
    }

    public void SetCartoonsOff()
    {
        mCartoonsOn.SetActive(false);
        mCartoonsOff.SetActive(true);
        CartoonPlayer.CartoonEnabled = false;
    }

    public void SetHowToPlayOn()
    {
        mHowToPlayOn.SetActive(true);
        mHowToPlayOff.SetActive(false);
        GameplayTutorial.TutorialEnabled = true;
    }

    public void SetHowToPlayOff()
    {
        mHowToPlayOn.SetActive(false);
        mHowToPlayOff.SetActive(true);
        GameplayTutorial.TutorialEnabled = false;
    }

    public void SetSFXOn()
    {
        mSFXOn.SetActive(true);
        mSFXOff.SetActive(false);
        // SFX is stored as a mute flag, so the "on" state writes Mute = false and the "off" state
        // writes true.
        SoundManager.Mute = false;
    }

    public void SetSFXOff()
    {
        mSFXOn.SetActive(false);
        mSFXOff.SetActive(true);
        SoundManager.Mute = true;
    }

    public void SetMusicOn()
    {
        mMusicOn.SetActive(true);
        mMusicOff.SetActive(false);
        // Music is written through MuteMusic but read back in Init from MusicEnabled.
        EliasMusicManager.MuteMusic(false);
    }

    public void SetMusicOff()
    {
        mMusicOn.SetActive(false);
        mMusicOff.SetActive(true);
        EliasMusicManager.MuteMusic(true);
    }

    public void SetQualityHigh()
    {
        mQualityHigh.SetActive(true);
        mQualityLow.SetActive(false);
        // Quality has two named levels, and each setter writes one of them.
        GameplayQuality.ResolutionQuality = GameplayQualityLevel.High;
    }

    public void SetQualityLow()
    {
        mQualityHigh.SetActive(false);
        mQualityLow.SetActive(true);
        GameplayQuality.ResolutionQuality = GameplayQualityLevel.Low;
    }

    public void SetNotificationsOn()
    {
        mNotificationsOn.SetActive(true);
        mNotificationsOff.SetActive(false);
        VeldeRiaNotifications.WantNotifications = true;
    }

    public void SetNotificationsOff()
    {
        mNotificationsOn.SetActive(false);
        mNotificationsOff.SetActive(true);
        VeldeRiaNotifications.WantNotifications = false;
    }

    void OnEnable()
    {
        // Invoke with a tiny delay runs Init on a later frame instead of inside OnEnable itself.
        Invoke("Init", 0.001f);
    }

    /// <summary>
    /// Each pair is set from one global value, so exactly one indicator of each pair is active;
    /// quality is the exception noted below.
    /// </summary>
    void Init()
    {
        mCartoonsOn.SetActive(CartoonPlayer.CartoonEnabled);
        mCartoonsOff.SetActive(!CartoonPlayer.CartoonEnabled);

        mHowToPlayOn.SetActive(GameplayTutorial.TutorialEnabled);
        mHowToPlayOff.SetActive(!GameplayTutorial.TutorialEnabled);

        mSFXOn.SetActive(!SoundManager.Mute);
        mSFXOff.SetActive(SoundManager.Mute);

        mMusicOn.SetActive(EliasMusicManager.MusicEnabled);
        mMusicOff.SetActive(!EliasMusicManager.MusicEnabled);

        // Quality is compared against each level separately, so a level other than High or Low
        // leaves both quality indicators hidden.
        mQualityHigh.SetActive(GameplayQuality.ResolutionQuality == GameplayQualityLevel.High);
        mQualityLow.SetActive(GameplayQuality.ResolutionQuality == GameplayQualityLevel.Low);

        mNotificationsOn.SetActive(VeldeRiaNotifications.WantNotifications);
        mNotificationsOff.SetActive(!VeldeRiaNotifications.WantNotifications);
    }
}
