using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static front over the scene's music tracks, each an AudioSource named by its object. Fades move a
/// track's volume toward its target; with music off every track fades to silence. MusicEnabled is
/// saved, so it holds after a restart.
/// </summary>
public class EliasMusicManager : MonoBehaviour {
	private static EliasMusicManager Instance;

	public AudioSource[] mTracks;

	private readonly Dictionary<string, float[]> mFades = new Dictionary<string, float[]>();

	public static bool MusicEnabled { get { return PlayerPrefs.GetInt("MusicOn", 1) == 1; } }

	private void Awake() {
		Instance = this;
	}

	public static void MuteMusic(bool mute) {
		PlayerPrefs.SetInt("MusicOn", mute ? 0 : 1);
	}

	public static void FadeInMusic(string track, float volume, float fadeSpeed) {
		if (Instance != null) Instance.mFades[track] = new float[] { volume, fadeSpeed };
	}

	public static void FadeOutMusicWithSpeed(string track, float fadeSpeed) {
		FadeInMusic(track, 0f, fadeSpeed);
	}

	private void Update() {
		foreach (AudioSource track in mTracks) {
			float[] fade;
			if (!mFades.TryGetValue(track.name, out fade)) continue;
			track.volume = Mathf.MoveTowards(track.volume, MusicEnabled ? fade[0] : 0f, fade[1] * Time.deltaTime);
		}
	}
}
