// Stands in for UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour: the object
// model and the lifecycle messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EngineStandIn;

namespace UnityEngine
{
	public partial class Object
	{
		public string name { get; set; }
		internal bool destroyed;
		internal bool keepOnLoad;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		/// <summary>
		/// The ID is the runtime's identity hash, which two live objects can share, whereas Unity
		/// gives each object its own ID.
		/// </summary>
		public int GetInstanceID() { return GetHashCode(); }

		public static void Destroy(Object obj) { Player.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Player.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { Player.DestroyNow(obj); }
		public static void DestroyObject(Object obj) { Player.Destroy(obj, 0f); }
		/// <summary>
		/// A child passed here marks its root as kept, whereas Unity keeps only root objects and
		/// logs a warning when given a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Player.Instantiate(original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Player.Instantiate(original, parent); }
		/// <summary>
		/// worldPositionStays is ignored and the copy always keeps its local values under the
		/// parent, as with false, whereas Unity with true keeps the world position.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Player.Instantiate(original, parent); }
		/// <summary>
		/// The rotation is ignored here, whereas Unity gives the copy this rotation as well as the
		/// position.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = (T)Player.Instantiate(original, null);
			GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
			if (go != null) go.transform.position = position;
			return copy;
		}
		/// <summary>
		/// The rotation is ignored, unlike Unity, and the position is set in world space only after
		/// parenting.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			T copy = (T)Player.Instantiate(original, parent);
			GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
			if (go != null) go.transform.position = position;
			return copy;
		}
		public static Object Instantiate(Object original) { return Player.Instantiate(original, null); }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Player.Live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>()
				.Concat(Player.Live.Where(g => g.activeInHierarchy).OfType<T>()).ToArray();
		}
	}

	public sealed partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf_ = true;
		internal string prefabPath;
		internal bool isAsset;
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			// Every object here gets a RectTransform, whereas Unity gives a plain Transform to any
			// object that is not a UI element.
			transform = new RectTransform();
			transform.gameObject = this;
			transform.name = name;
			components.Add(transform);
			if (!asset) Player.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy
		{
			get { return !isAsset && !destroyed && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf_ == value) return;
			bool was = activeInHierarchy;
			activeSelf_ = value;
			bool now = activeInHierarchy;
			if (was != now) Player.ActiveChanged(this, now);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform) || type == typeof(RectTransform)) return transform;
			// RequireComponent is never read, so nothing required is added alongside, and
			// DisallowMultipleComponent does not stop a second copy; Unity adds required
			// components first and refuses the duplicate.
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			Player.Added(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, found);
		}
		/// <summary>
		/// Inactive parents are searched too, whereas Unity's form without includeInactive skips
		/// components on inactive objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>
		/// The methods run even when the object is inactive, whereas Unity sends no message to an
		/// inactive object.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				any |= Player.CallMessage(b, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split(new[] { '/' }, 2);
				GameObject root = Player.Live.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
				Transform t = root == null ? null : root.transform.Find(parts[1]);
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Player.Live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) { return Player.Live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Player.Live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public partial class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public partial class Behaviour : Component
	{
		internal bool enabled_ = true;
		internal bool awoken, started;
		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value) return;
				enabled_ = value;
				if (awoken && gameObject.activeInHierarchy) Player.CallMessage(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
		public bool isActiveAndEnabled { get { return enabled_ && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public partial class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Player.FindMethod(GetType(), methodName);
			object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return StartCoroutine((IEnumerator)result);
		}
		public void StopCoroutine(Coroutine routine) { Player.StopCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Player.StopCoroutine(this, routine); }
		public void StopCoroutine(string methodName) { Player.StopCoroutine(this, methodName); }
		public void StopAllCoroutines() { Player.StopAllCoroutines(this); }

		public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Player.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Player.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Player.IsInvoking(this, methodName); }
		public bool IsInvoking() { return Player.IsInvoking(this, null); }
		public static void print(object message) { Debug.Log(message); }
	}

	public partial class ScriptableObject : Object
	{
		/// <summary>
		/// No Awake or OnEnable is sent to the new instance, whereas Unity sends both.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } public RequireComponent(Type type, Type type2) { } }
	[AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	[AttributeUsage(AttributeTargets.Method)] public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

namespace AOT
{
	/// <summary>Marks a static method that native code calls back (ahead-of-time compiled players).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type type) { } }
}
