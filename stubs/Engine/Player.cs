// Stands in for the Unity player loop: the live objects, the lifecycle messages, coroutines,
// Invoke, destruction at the end of the frame, scene loading through the host's scene table and
// prefabs through its prefab table, and the blank placeholders a scene file would give to
// serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace EngineStandIn
{
	public static class Player
	{
		/// <summary>Simulated seconds a frame adds to Time.time.</summary>
		public static float FrameStep = 0.05f;
		/// <summary>The host's scene table: builds the named scene's root objects; false when unknown.</summary>
		public static Func<string, bool> SceneBuilder;
		/// <summary>The host's prefab table: builds a fresh instance of the named prefab, or null.</summary>
		public static Func<string, GameObject> PrefabBuilder;
		/// <summary>Where Debug.Log lines and scene changes go.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static string ActiveScene = string.Empty;
		public static float Time, RealTime;
		public static int FrameCount;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> pending = new List<Component>();
		static int building;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<(UnityEngine.Object obj, float at)> doomed = new List<(UnityEngine.Object, float)>();
		static readonly List<Action> frameHooks = new List<Action>();
		static string sceneToLoad;

		public static IEnumerable<GameObject> Live { get { return objects.Where(o => !o.destroyed).ToList(); } }

		/// <summary>Runs once a frame after Update (tweens and other stand-ins hook in here).</summary>
		public static void OnFrame(Action hook) { frameHooks.Add(hook); }
		/// <summary>Raised by Reset: the stand-ins with static state (Photon) forget it too.</summary>
		public static event Action Resetting;

		/// <summary>Forgets every object, routine and scene (a fresh start for tests).</summary>
		public static void Reset()
		{
			// As quitting does, each live behaviour is disabled first (its OnDisable takes its handlers off a static event).
			foreach (Behaviour b in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList())
				if (b.awoken && b.enabled_ && !b.destroyed) CallMessage(b, "OnDisable", null);
			foreach (GameObject go in objects.ToList()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); pending.Clear(); routines.Clear(); invocations.Clear(); doomed.Clear();
			building = 0; sceneToLoad = null; ActiveScene = string.Empty;
			Resetting?.Invoke();
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			if (building > 0) { pending.Add(c); return; }
			Wake(c);
		}

		static void Wake(Component c)
		{
			if (!(c is Behaviour b) || b.awoken || c.destroyed || !c.gameObject.activeInHierarchy) return;
			b.awoken = true;
			CallMessage(b, "Awake", null);
			if (b.enabled_ && !b.destroyed && b.gameObject.activeInHierarchy) CallMessage(b, "OnEnable", null);
		}

		/// <summary>Runs build with lifecycle messages held back, then gives null serialized fields
		/// their placeholders and wakes what was made, as a scene file or prefab would.</summary>
		public static T Build<T>(Func<T> build)
		{
			building++;
			T result;
			try { result = build(); }
			finally { building--; }
			if (building == 0)
			{
				var made = new List<Component>();
				while (pending.Count > 0)
				{
					Component[] batch = pending.ToArray();
					pending.Clear();
					made.AddRange(batch);
					building++;
					foreach (Component c in batch) if (!c.destroyed) FillPlaceholders(c);
					building--;
				}
				foreach (Component c in made) Wake(c);
			}
			return result;
		}

		static bool IsEngineType(Type t) { return t.Assembly == typeof(Player).Assembly; }

		/// <summary>
		/// In Unity an unassigned object field stays null, but here it gets an existing component
		/// of its type, a new child object or component, or a new instance, so a null check on such
		/// a field finds an object.
		/// </summary>
		static void FillPlaceholders(Component c)
		{
			if (IsEngineType(c.GetType())) return;
			for (Type t = c.GetType(); t != null && !IsEngineType(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized || f.IsInitOnly) continue;
					if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) continue;
					if ((UnityEngine.Object)f.GetValue(c) != null) continue;
					UnityEngine.Object placeholder = Placeholder(f.FieldType, f.Name, c.gameObject);
					if (placeholder != null) f.SetValue(c, placeholder);
				}
			}
		}

		static UnityEngine.Object Placeholder(Type type, string name, GameObject owner)
		{
			if (type.IsAbstract) return null;
			if (type == typeof(GameObject)) return Child(name, owner);
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (!IsEngineType(type))
				{
					// The owner's own part (on it or under it) before another object's.
					Component existing = owner.GetComponentsInChildren<Component>(true).Concat(Live.Where(g => !g.isAsset).SelectMany(g => g.components))
						.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.destroyed);
					if (existing != null) return existing;
				}
				GameObject go = Child(name, owner);
				if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
				Component made = go.AddComponent(type);
				if (type == typeof(UnityEngine.UI.Button)) go.AddComponent<UnityEngine.UI.Image>();
				return made;
			}
			// An object the engine cannot make (no parameterless constructor, as the game's BattleUser)
			// is never a serialized asset: the field stays null.
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
			var asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}

		static GameObject Child(string name, GameObject owner)
		{
			var go = new GameObject(name);
			go.transform.SetParent(owner.transform, false);
			return go;
		}

		/// <summary>Builds the named scene now: what is not kept on load is destroyed first.</summary>
		public static void LoadSceneNow(string name)
		{
			foreach (GameObject go in Live.Where(g => g.transform.parent == null && !g.keepOnLoad && !g.isAsset).ToList()) DestroyNow(go);
			ActiveScene = name;
			Output("[scene] " + name);
			bool known = Build(() => SceneBuilder != null && SceneBuilder(name));
			if (!known) Output("[scene] " + name + " is not in the scene table");
		}

		internal static void RequestScene(string name) { sceneToLoad = name; }

		internal static GameObject PrefabAsset(string path)
		{
			GameObject probe = PrefabBuilder == null ? null : Build(() => PrefabBuilder(path));
			// Unity runs none of a prefab's scripts when loading it, but here an active probe gets
			// Awake and OnEnable, then OnDisable and OnDestroy. The returned asset holds only a
			// transform and the path.
			var asset = new GameObject(path.Split('/').Last(), true) { prefabPath = probe != null ? path : null };
			if (probe != null) DestroyNow(probe);
			return asset;
		}

		internal static UnityEngine.Object Instantiate(UnityEngine.Object original, Transform parent)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// An original that is neither a GameObject nor a Component, such as a
			// ScriptableObject, comes back as the same object, whereas Unity returns a copy.
			if (source == null) return original;
			GameObject copy = Build(() =>
			{
				GameObject made = source.prefabPath != null ? PrefabBuilder(source.prefabPath) : Clone(source, new Dictionary<UnityEngine.Object, UnityEngine.Object>());
				// A prefab instance keeps the name its builder gives, whereas Unity appends
				// "(Clone)" to every instance.
				if (source.prefabPath == null) made.name = source.name + "(Clone)";
				if (parent != null) made.transform.SetParent(parent, false);
				return made;
			});
			if (original is Component oc) return copy.GetComponent(oc.GetType());
			return copy;
		}

		static GameObject Clone(GameObject source, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			go.activeSelf_ = source.activeSelf_;
			map[source] = go;
			map[source.transform] = go.transform;
			// Only the transform's local position and scale are copied, and no rotation or
			// RectTransform layout, whereas Unity copies the whole transform.
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component n = go.AddComponent(c.GetType());
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToList())
				Clone(child.gameObject, map).transform.SetParent(go.transform, false);
			foreach (Component c in source.components.Skip(1))
			{
				Component n = (Component)map[c];
				for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.Name.Contains("k__BackingField") && IsEngineType(t) && f.Name.StartsWith("<gameObject")) continue;
						// Values are copied as they are, so a list or array field is shared by the
						// original and the copy, and private unserialized fields are copied too.
						// Unity deep-copies serialized data and leaves unserialized fields at
						// their initial values.
						object v = f.GetValue(c);
						if (v is UnityEngine.Object o && map.TryGetValue(o, out UnityEngine.Object mapped)) v = mapped;
						if (f.Name == "awoken" || f.Name == "started") v = false;
						f.SetValue(n, v);
					}
				n.gameObject = go;
			}
			return go;
		}

		public static void Destroy(UnityEngine.Object obj, float delay)
		{
			if (obj == null) return;
			doomed.Add((obj, Time + delay));
		}

		public static void DestroyNow(UnityEngine.Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToList()) Teardown(c, active);
				go.destroyed = true;
				go.transform.SetParent(null);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				// Destroying a Transform here destroys its whole object, whereas Unity refuses and
				// logs an error.
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				Teardown(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Teardown(Component c, bool active)
		{
			if (c is Behaviour b && b.awoken)
			{
				if (active && b.enabled_) CallMessage(b, "OnDisable", null);
				CallMessage(b, "OnDestroy", null);
			}
			c.destroyed = true;
			routines.RemoveAll(r => ReferenceEquals(r.owner, c));
			invocations.RemoveAll(i => ReferenceEquals(i.owner, c));
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToList())
			{
				if (!(c is Behaviour b)) continue;
				if (nowActive)
				{
					if (!b.awoken) { if (building > 0) { if (!pending.Contains(c)) pending.Add(c); } else Wake(c); }
					else if (b.enabled_) CallMessage(b, "OnEnable", null);
				}
				else if (b.awoken && b.enabled_)
				{
					CallMessage(b, "OnDisable", null);
					routines.RemoveAll(r => ReferenceEquals(r.owner, c));
				}
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf_) ActiveChanged(child.gameObject, nowActive);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message method by name, private ones too; an IEnumerator result runs as a coroutine.</summary>
		public static bool CallMessage(Component target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return false;
			object result;
			try
			{
				result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Output("[exception] " + target.GetType().Name + "." + name + ": " + e.InnerException);
				return true;
			}
			if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
			return true;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator root;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object waitingOn;
			public float resumeAt;
			public Coroutine handle;
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, root = routine, handle = new Coroutine() };
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		internal static void StopCoroutine(MonoBehaviour owner, object which)
		{
			foreach (Routine r in routines.Where(r => ReferenceEquals(r.owner, owner) &&
				(ReferenceEquals(r.handle, which) || ReferenceEquals(r.root, which) ||
				 (which is string s && r.root.GetType().Name.Contains("<" + s + ">")))).ToList())
				Finish(r);
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Routine r in routines.Where(r => ReferenceEquals(r.owner, owner)).ToList()) Finish(r);
		}

		static void Finish(Routine r) { r.handle.done = true; routines.Remove(r); }

		static bool Waiting(Routine r)
		{
			object w = r.waitingOn;
			switch (w)
			{
				case null: return false;
				case WaitForSeconds s: return Time < r.resumeAt;
				case WaitForSecondsRealtime s: return RealTime < r.resumeAt;
				case CustomYieldInstruction c: return c.keepWaiting;
				case Coroutine c: return !c.done;
				case AsyncOperation a: return !a.isDone;
				default: return false;
			}
		}

		static void Step(Routine r)
		{
			while (true)
			{
				if (r.owner.destroyed || !routines.Contains(r)) return;
				if (Waiting(r)) return;
				r.waitingOn = null;
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Output("[exception] coroutine of " + r.owner.GetType().Name + ": " + e);
					Finish(r);
					return;
				}
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) { Finish(r); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.waitingOn = y ?? new object();
				if (y is WaitForSeconds s) r.resumeAt = Time + s.seconds;
				else if (y is WaitForSecondsRealtime sr) r.resumeAt = RealTime + sr.waitTime;
				if (y is CustomYieldInstruction || y is Coroutine || y is AsyncOperation) { if (Waiting(r)) return; else continue; }
				return;
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { owner = owner, method = method, at = Time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invocations.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invocations.Any(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
		}

		static IEnumerable<Behaviour> Behaviours()
		{
			return Live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).OfType<Behaviour>().ToList();
		}

		/// <summary>One frame: time moves on by FrameStep; Start, Update, coroutines, Invoke,
		/// the stand-ins' hooks, LateUpdate, then destruction and a requested scene load.</summary>
		public static void Frame()
		{
			Time += FrameStep;
			RealTime += FrameStep;
			FrameCount++;
			// Frame sends no FixedUpdate, which Unity calls on its fixed timestep, and no physics
			// messages.
			foreach (Behaviour b in Behaviours())
			{
				if (b.awoken && !b.started && b.enabled_ && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					CallMessage(b, "Start", null);
				}
			}
			foreach (Behaviour b in Behaviours())
				if (b.started && b.enabled_ && !b.destroyed && b.gameObject.activeInHierarchy) CallMessage(b, "Update", null);
			foreach (Routine r in routines.ToList())
				if (r.owner.gameObject != null && r.owner.gameObject.activeInHierarchy) Step(r);
			foreach (Invocation i in invocations.Where(i => i.at <= Time).ToList())
			{
				if (i.repeat > 0) i.at += i.repeat; else invocations.Remove(i);
				if (!i.owner.destroyed && !CallMessage(i.owner, i.method, null))
					Output("[log] Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
			foreach (Action hook in frameHooks.ToList()) hook();
			foreach (Behaviour b in Behaviours())
				if (b.started && b.enabled_ && !b.destroyed && b.gameObject.activeInHierarchy) CallMessage(b, "LateUpdate", null);
			foreach (var d in doomed.Where(d => d.at <= Time).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.obj);
			}
			if (sceneToLoad != null)
			{
				string next = sceneToLoad;
				sceneToLoad = null;
				LoadSceneNow(next);
			}
		}

		/// <summary>Runs frames until the given simulated seconds have passed.</summary>
		public static void Run(float seconds)
		{
			float until = Time + seconds - FrameStep / 2;
			do Frame(); while (Time < until);
		}
	}
}
