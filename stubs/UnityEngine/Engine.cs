// Stand-in for the Unity engine: its inner workings (lifecycle calls, copies, invokes, frames) and
// the part the host plays in its place: building scenes and assets, running frames, setting device
// state and reading what the game opened or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private class Scheduled { public MonoBehaviour Target; public string Method; public float Due; public float Repeat; }

		internal static bool mAssetMode;
		private static int mLoading;
		private static readonly List<GameObject> mScene = new List<GameObject>();
		private static readonly List<GameObject> mDeferred = new List<GameObject>();
		private static readonly HashSet<Component> mAwoken = new HashSet<Component>();
		private static readonly HashSet<Component> mStarted = new HashSet<Component>();
		private static readonly List<Scheduled> mInvokes = new List<Scheduled>();
		internal static readonly Dictionary<string, Object> mAssets = new Dictionary<string, Object>();
		private static readonly Dictionary<string, Action> mLevels = new Dictionary<string, Action>();
		internal static string mPendingLevel;

		/// <summary>Device state the host sets: reachability, platform, touches, clicks and keys.</summary>
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform Platform = RuntimePlatform.Android;
		public static int TouchCount;
		public static Vector3 MousePosition;
		internal static bool mMouseDown, mMouseUp;
		internal static readonly HashSet<KeyCode> mKeysDown = new HashSet<KeyCode>();

		/// <summary>What the game opened, played and logged, for the host to read.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();
		public static readonly List<string> PlayedSounds = new List<string>();
		public static readonly List<string> Logs = new List<string>();

		/// <summary>Starts over: no scene, assets, levels, saved prefs, time or device state.</summary>
		public static void Reset() {
			foreach (GameObject go in mScene.ToArray()) DestroyTree(go);
			mScene.Clear(); mDeferred.Clear(); mAwoken.Clear(); mStarted.Clear(); mInvokes.Clear();
			mAssets.Clear(); mLevels.Clear(); mPendingLevel = null; mLoading = 0; mAssetMode = false;
			PlayerPrefs.mValues.Clear();
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Platform = RuntimePlatform.Android;
			TouchCount = 0; mMouseDown = false; mMouseUp = false; mKeysDown.Clear();
			OpenedURLs.Clear(); PlayedSounds.Clear(); Logs.Clear();
			Time.time = 0f; Time.deltaTime = 0f;
			Application.loadedLevelName = string.Empty;
			Random.mRandom = new System.Random(0);
		}

		/// <summary>Builds scene objects as a level load does: every Awake and OnEnable runs after the build.</summary>
		public static void Scene(Action build) {
			mLoading++;
			try { build(); }
			finally { mLoading--; }
			if (mLoading > 0) return;
			GameObject[] built = mDeferred.ToArray();
			mDeferred.Clear();
			foreach (GameObject go in built) go.mDeferredFlag = false;
			foreach (GameObject go in built) {
				if (!Live(go) || !go.activeInHierarchy) continue;
				foreach (Component c in go.mComponents.ToArray()) if (!mAwoken.Contains(c)) Lifecycle(c, true);
			}
		}

		/// <summary>Registers what Resources.Load returns under a name; objects built here stay out of the scene.</summary>
		public static T Asset<T>(string name, Func<T> build) where T : Object {
			bool was = mAssetMode;
			mAssetMode = true;
			try { T asset = build(); mAssets[name] = asset; return asset; }
			finally { mAssetMode = was; }
		}

		/// <summary>Registers the builder that Application.LoadLevel runs for a level.</summary>
		public static void Level(string name, Action build) { mLevels[name] = build; }

		/// <summary>The mouse goes down (or up) at a screen position in the next frame.</summary>
		public static void Press(Vector3 position) { MousePosition = position; mMouseDown = true; }
		public static void Release(Vector3 position) { MousePosition = position; mMouseUp = true; }
		public static void PressKey(KeyCode key) { mKeysDown.Add(key); }

		/// <summary>Runs one frame: a pending level load, Start, Update, then the invokes that are due.</summary>
		public static void Frame(float deltaTime = 1f / 30f) {
			if (mPendingLevel != null) {
				string level = mPendingLevel;
				mPendingLevel = null;
				foreach (GameObject go in mScene.ToArray()) if (go.transform.parent == null) DestroyTree(go);
				Application.loadedLevelName = level;
				if (mLevels.ContainsKey(level)) Scene(mLevels[level]);
			}
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<Behaviour> running = new List<Behaviour>();
			foreach (GameObject go in mScene.ToArray()) {
				if (!Live(go) || !go.activeInHierarchy) continue;
				foreach (Component c in go.mComponents) if (c is Behaviour) running.Add((Behaviour)c);
			}
			foreach (Behaviour b in running) {
				if (b.enabled && !b.mDestroyed && !mStarted.Contains(b) && b.gameObject.activeInHierarchy) { mStarted.Add(b); Call(b, "Start"); }
			}
			foreach (Behaviour b in running) {
				if (b.enabled && !b.mDestroyed && mStarted.Contains(b) && b.gameObject.activeInHierarchy) Call(b, "Update");
			}
			mInvokes.Sort((a, b) => a.Due.CompareTo(b.Due));
			foreach (Scheduled s in mInvokes.ToArray()) {
				if (s.Due > Time.time) continue;
				if (s.Repeat > 0f) s.Due += s.Repeat; else mInvokes.Remove(s);
				if (s.Target.mDestroyed) { mInvokes.Remove(s); continue; }
				Call(s.Target, s.Method);
			}
			mMouseDown = false; mMouseUp = false;
			mKeysDown.Clear();
		}

		/// <summary>Runs frames for the given seconds.</summary>
		public static void Run(float seconds, float deltaTime = 1f / 30f) {
			for (float t = 0f; t < seconds; t += deltaTime) Frame(deltaTime);
		}

		internal static void Created(GameObject go) {
			if (go.mAsset) return;
			mScene.Add(go);
			if (mLoading > 0) { go.mDeferredFlag = true; mDeferred.Add(go); }
		}

		internal static bool Live(GameObject go) { return !go.mAsset && !go.mDeferredFlag && !go.mDestroyed; }

		internal static void Lifecycle(Component c, bool on) {
			Behaviour b = c as Behaviour;
			if (on) {
				if (mAwoken.Add(c)) Call(c, "Awake");
				if (b != null && b.enabled && !c.mDestroyed) Call(c, "OnEnable");
			}
			else if (b != null && b.enabled) Call(c, "OnDisable");
		}

		internal static void Schedule(MonoBehaviour target, string method, float time, float repeat) {
			mInvokes.Add(new Scheduled { Target = target, Method = method, Due = Time.time + time, Repeat = repeat });
		}

		internal static List<GameObject> Tree(GameObject root) {
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; ++i) foreach (Transform t in list[i].transform.mChildren) list.Add(t.gameObject);
			return list;
		}

		/// <summary>
		/// Only OnDisable is sent, to live components in active objects, and no OnDestroy follows,
		/// unlike Unity, which also sends OnDestroy when it destroys objects that have been active.
		/// </summary>
		internal static void DestroyTree(GameObject root) {
			if (root.mDestroyed) return;
			List<GameObject> tree = Tree(root);
			foreach (GameObject go in tree) {
				if (Live(go) && go.activeInHierarchy) foreach (Component c in go.mComponents.ToArray()) Lifecycle(c, false);
			}
			if (root.transform.parent != null) root.transform.parent.mChildren.Remove(root.transform);
			foreach (GameObject go in tree) {
				go.mDestroyed = true;
				foreach (Component c in go.mComponents) c.mDestroyed = true;
				mScene.Remove(go);
			}
		}

		/// <summary>Calls a method by name as the engine's messages do; a missing one is skipped.</summary>
		internal static void Call(object target, string method) {
			// Only parameterless methods are found, so a Start that returns IEnumerator is invoked
			// but never advanced, and none of its body runs. Unity would run such a Start as a
			// coroutine. An exception is rethrown with its own stack and ends the frame, whereas
			// Unity logs it and goes on calling the other scripts.
			for (Type t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType) {
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) continue;
				try { m.Invoke(target, null); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return;
			}
		}

		#region Serialization
		private static bool Serialized(FieldInfo f) {
			if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return SerializableType(f.FieldType);
		}

		/// <summary>
		/// Any struct, a Dictionary (its type is marked [Serializable]) and nested lists or arrays
		/// all count here. Unity serializes only custom structs marked [Serializable] besides its
		/// own value types, and serializes neither dictionaries nor a list or array of lists or
		/// arrays.
		/// </summary>
		private static bool SerializableType(Type t) {
			if (t.IsArray) return SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			return t.IsClass && !typeof(Delegate).IsAssignableFrom(t) && t.IsSerializable;
		}

		private static IEnumerable<FieldInfo> Fields(Type type) {
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (Serialized(f)) yield return f;
				}
			}
		}

		/// <summary>As the inspector leaves a new component: no serialized array, list, string or class is null.</summary>
		internal static void FillSerialized(object obj, int depth = 0) {
			if (depth > 7) return;
			foreach (FieldInfo f in Fields(obj.GetType())) {
				Type t = f.FieldType;
				if (f.GetValue(obj) != null || typeof(Object).IsAssignableFrom(t) || t.IsValueType) continue;
				if (t == typeof(string)) f.SetValue(obj, string.Empty);
				else if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
				else {
					object value = Activator.CreateInstance(t, true);
					if (!t.IsGenericType) FillSerialized(value, depth + 1);
					f.SetValue(obj, value);
				}
			}
		}

		/// <summary>Instantiate: copies the whole object tree and points references inside it at the copy.</summary>
		internal static Object Copy(Object original, Action<Transform> place) {
			// Anything but a GameObject or Component, such as an asset, comes back as the same
			// instance, unlike Unity's Instantiate, which returns a new copy of it.
			if (original is GameObject == false && original is Component == false) return original;
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = null;
			Scene(() => {
				copy = CopyTree(source, null, map, pairs);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Component, Component> p in pairs) {
					foreach (FieldInfo f in Fields(p.Key.GetType())) f.SetValue(p.Value, CopyValue(f.GetValue(p.Key), map));
				}
				if (place != null) place(copy.transform);
			});
			return (Object)map[original];
		}

		private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs) {
			GameObject go = new GameObject(source.name);
			go.mActive = source.mActive;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			go.transform.localScale = source.transform.localScale;
			if (parent != null) { parent.mChildren.Add(go.transform); go.transform.SetParentOnly(parent); }
			foreach (Component c in source.mComponents) {
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.mGameObject = go;
				go.mComponents.Add(cc);
				map[c] = cc;
				pairs.Add(new KeyValuePair<Component, Component>(c, cc));
			}
			foreach (Transform child in source.transform.mChildren) CopyTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		private static object CopyValue(object value, Dictionary<object, object> map) {
			if (value == null) return null;
			Type t = value.GetType();
			if (value is Object) return map.ContainsKey(value) ? map[value] : value;
			if (t.IsValueType || value is string) return value;
			if (value is Array) {
				Array source = (Array)value;
				Array array = Array.CreateInstance(t.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; ++i) array.SetValue(CopyValue(source.GetValue(i), map), i);
				return array;
			}
			if (value is IList) {
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)value) list.Add(CopyValue(o, map));
				return list;
			}
			object copy = Activator.CreateInstance(t, true);
			foreach (FieldInfo f in Fields(t)) f.SetValue(copy, CopyValue(f.GetValue(value), map));
			return copy;
		}
		#endregion
	}
}
