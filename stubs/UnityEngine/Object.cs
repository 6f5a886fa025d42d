// Stand-in for the Unity engine (not the engine itself): the object model the game's scripts use,
// with the engine's order of calls (Awake, OnEnable, Start, Update, OnDisable), Instantiate and
// Destroy. Engine.cs holds the part the host plays.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		private string mName = string.Empty;

		public virtual string name { get { return mName; } set { mName = value; } }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.mDestroyed; }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) { return Engine.Copy(original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Copy(original, t => { t.position = position; t.rotation = rotation; });
		}

		/// <summary>
		/// Destroys at once, unlike Unity, whose Destroy takes effect only after the current Update
		/// loop; here the object compares equal to null as soon as the call returns.
		/// </summary>
		public static void Destroy(Object obj) { DestroyImmediate(obj); }

		public static void DestroyImmediate(Object obj) {
			if (IsNull(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null) { Engine.DestroyTree(go); return; }
			Component c = obj as Component;
			if (c != null) { if (Engine.Live(c.gameObject) && c.gameObject.activeInHierarchy) Engine.Lifecycle(c, false); c.gameObject.mComponents.Remove(c); }
			obj.mDestroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActive = true;
		internal bool mAsset;
		internal bool mDeferredFlag;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			mAsset = Engine.mAssetMode;
			Engine.Created(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)mComponents[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy {
			get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			Engine.FillSerialized(c);
			mComponents.Add(c);
			if (Engine.Live(this) && activeInHierarchy) Engine.Lifecycle(c, true);
			return c;
		}

		public Component GetComponent(Type type) {
			foreach (Component c in mComponents) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class {
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Tree(this)) {
				if (!includeInactive && !go.activeInHierarchy) continue;
				foreach (Component c in go.mComponents) if (c is T) found.Add(c as T);
			}
			return found.ToArray();
		}

		public void SetActive(bool value) {
			if (mActive == value) return;
			List<GameObject> tree = Engine.Tree(this);
			bool[] before = tree.ConvertAll(g => g.activeInHierarchy).ToArray();
			mActive = value;
			for (int i = 0; i < tree.Count; ++i) {
				if (before[i] == tree[i].activeInHierarchy || !Engine.Live(tree[i])) continue;
				foreach (Component c in tree[i].mComponents.ToArray()) Engine.Lifecycle(c, value);
			}
		}

		/// <summary>
		/// The options argument is not used in this stub, whereas Unity, given RequireReceiver,
		/// logs an error when no component on the object has the method.
		/// </summary>
		public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			foreach (Component c in mComponents.ToArray()) Engine.Call(c, method);
		}

		/// <summary>
		/// The options are ignored here too; Unity would log the same error for RequireReceiver
		/// when nothing in the tree receives the message.
		/// </summary>
		public void BroadcastMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			foreach (Component c in GetComponentsInChildren<Component>()) Engine.Call(c, method);
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
		public T GetComponent<T>() where T : class { return mGameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return mGameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string method) { mGameObject.SendMessage(method); }
		public void BroadcastMessage(string method, SendMessageOptions options) { mGameObject.BroadcastMessage(method, options); }
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool mEnabled = true;

		public bool enabled {
			get { return mEnabled; }
			set {
				if (mEnabled == value) return;
				mEnabled = value;
				if (Engine.Live(gameObject) && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) { Engine.Schedule(this, method, time, -1f); }

		public void InvokeRepeating(string method, float time, float repeatRate) { Engine.Schedule(this, method, time, repeatRate); }
	}

	public class Transform : Component
	{
		private Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return mParent; }
			set {
				Vector3 world = position;
				Vector3 angles = eulerAngles;
				if (mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if (mParent != null) mParent.mChildren.Add(this);
				position = world;
				eulerAngles = angles;
			}
		}

		internal void SetParentOnly(Transform parent) { mParent = parent; }

		// World values add up the parents' local ones (a stand-in: no rotated or scaled parents).
		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public Vector3 eulerAngles {
			get { return mParent == null ? localEulerAngles : mParent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = mParent == null ? value : value - mParent.eulerAngles; }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
