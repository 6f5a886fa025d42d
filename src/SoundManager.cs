using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static front over the scene's sound effect source. Mute is saved, so it holds after a restart.
/// </summary>
public class SoundManager : MonoBehaviour {
	private static SoundManager Instance;

	private class Repeat {
		public AudioClip mClip;
		public float mTime;
		public float mPitch;
	}

	private readonly List<Repeat> mRepeats = new List<Repeat>();
	private AudioSource mSource;

	public static bool Mute {
		get { return PlayerPrefs.GetInt("SFXMute", 0) == 1; }
		set { PlayerPrefs.SetInt("SFXMute", value ? 1 : 0); }
	}

	private void Awake() {
		Instance = this;
		mSource = GetComponent<AudioSource>();
		if (mSource == null) mSource = gameObject.AddComponent<AudioSource>();
	}

	public static void Play(AudioClip clip, float volume, float pitch) {
		if (Mute || Instance == null || clip == null) return;
		Instance.mSource.pitch = pitch;
		Instance.mSource.PlayOneShot(clip, volume);
	}

	/// <summary>
	/// Plays the clip count times, interval seconds apart, each a pitchIncrease higher.
	/// </summary>
	public static void RepeatWithPitching(AudioClip clip, int count, float interval, float pitch, float pitchIncrease) {
		if (Instance == null) return;
		for (int i = 0; i < count; ++i) {
			Instance.mRepeats.Add(new Repeat { mClip = clip, mTime = Time.time + interval * i, mPitch = pitch + pitchIncrease * i });
		}
	}

	private void Update() {
		for (int i = mRepeats.Count - 1; i >= 0; --i) {
			if (mRepeats[i].mTime > Time.time) continue;
			Play(mRepeats[i].mClip, 1f, mRepeats[i].mPitch);
			mRepeats.RemoveAt(i);
		}
	}
}
