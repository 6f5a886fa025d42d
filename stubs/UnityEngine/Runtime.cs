// Stand-in for the Unity engine's components, assets and services that the game's scripts call:
// renderers, cameras, colliders, particles, animations, sound, input, saved prefs, resources and
// the application. Device state and what was opened or played live in Engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object { }

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		private Material mMaterial;
		public bool enabled = true;
		public Material material {
			get { if (mMaterial == null) mMaterial = new Material(); return mMaterial; }
			set { mMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float playbackSpeed = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class AudioClip : Object { }

	/// <summary>Plays on the device: each clip played is listed in Engine.PlayedSounds.</summary>
	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public float volume = 1f;

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			if (clip != null) Engine.PlayedSounds.Add(clip.name);
		}
	}

	/// <summary>Legacy animation: the clips the host adds have a length and events that call methods by name.</summary>
	public class Animation : Behaviour
	{
		private class Clip { public float Length; public KeyValuePair<float, string>[] Events; }

		private readonly Dictionary<string, Clip> mClips = new Dictionary<string, Clip>();
		private Clip mPlaying;
		private float mTime;

		public bool isPlaying { get { return mPlaying != null; } }

		public void AddClip(string clipName, float length, params KeyValuePair<float, string>[] events) {
			mClips[clipName] = new Clip { Length = length, Events = events };
		}

		public bool Play(string clipName) {
			if (!mClips.ContainsKey(clipName)) return false;
			mPlaying = mClips[clipName];
			mTime = 0f;
			return true;
		}

		public void Stop() { mPlaying = null; }

		private void Update() {
			if (mPlaying == null) return;
			Clip clip = mPlaying;
			float from = mTime;
			mTime += Time.deltaTime;
			foreach (KeyValuePair<float, string> e in clip.Events) {
				if (e.Key >= from && e.Key < mTime && mPlaying == clip) gameObject.SendMessage(e.Value);
			}
			if (mTime >= clip.Length && mPlaying == clip) mPlaying = null;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { None, Space }

	public static class Input
	{
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mMouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mMouseUp; }
		public static bool GetKeyDown(KeyCode key) { return Engine.mKeysDown.Contains(key); }
		public static int touchCount { get { return Engine.TouchCount; } }
		public static Vector3 mousePosition { get { return Engine.MousePosition; } }
	}

	/// <summary>Saved on the device: the values last until Engine.Reset, as across restarts of the game.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return mValues.ContainsKey(key) && mValues[key] is int ? (int)mValues[key] : defaultValue; }
		public static void SetInt(string key, int value) { mValues[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return mValues.ContainsKey(key) && mValues[key] is string ? (string)mValues[key] : defaultValue; }
		public static void SetString(string key, string value) { mValues[key] = value; }
		public static void DeleteKey(string key) { mValues.Remove(key); }
		public static void DeleteAll() { mValues.Clear(); }
	}

	/// <summary>What the host registered with Engine.Asset, else the text files of Resources/ beside the game.</summary>
	public static class Resources
	{
		public static Object Load(string path) {
			if (Engine.mAssets.ContainsKey(path)) return Engine.mAssets[path];
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
		}

		public static Object Load(string path, Type type) {
			Object o = Load(path);
			if (o is GameObject && typeof(Component).IsAssignableFrom(type)) return ((GameObject)o).GetComponent(type);
			return type.IsInstanceOfType(o) ? o : null;
		}

		public static void UnloadAsset(Object asset) { }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static NetworkReachability internetReachability { get { return Engine.Reachability; } }
		public static void OpenURL(string url) { Engine.OpenedURLs.Add(url); }
		/// <summary>Loads at the start of the next frame: the current level's objects go, the level's builder runs.</summary>
		public static void LoadLevel(string name) { Engine.mPendingLevel = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Logs.Add(message + string.Empty); }
		public static void LogWarning(object message) { Engine.Logs.Add("Warning: " + message); }
		public static void LogError(object message) { Engine.Logs.Add("Error: " + message); }
	}
}
