// Stand-in for the Unity engine's player loop (not rebuilt): the host's side of the engine. It keeps
// the loaded scene's objects, loads scenes, plays frames in Unity's order (Start, FixedUpdate with
// physics and trigger stays, Update, Invoke timers, coroutines, timed destroys, scene loads) and
// calls the scripts' message methods by name. Exceptions in scripts are printed and play goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly Dictionary<string, int> indexByName = new Dictionary<string, int>();
		static readonly Dictionary<int, string> nameByIndex = new Dictionary<int, string>();
		static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<(Action action, int frame)> later = new List<(Action, int)>();
		static readonly List<(Collider a, Collider b)> contacts = new List<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building, cloning;
		static object pendingLoad;
		static float fixedTime;

		/// <summary>Errors that scripts raised, in order; the host prints them as they come.</summary>
		public static readonly List<string> Errors = new List<string>();
		public static int frameCount;
		public static int loads;
		public static int loadedIndex = -1;
		public static string loadedName;
		public static bool quitRequested;
		public static string PrefsPath = "PlayerPrefs.txt";

		public static void AddScene(int index, Action build, params string[] names)
		{
			builders[index] = build;
			nameByIndex[index] = names[0];
			foreach (var n in names) indexByName[n] = index;
		}

		/// <summary>Forgets the scene, the timers and the time, as a fresh start of the program.</summary>
		public static void Reset()
		{
			Unload();
			later.Clear();
			Errors.Clear();
			pendingLoad = null;
			quitRequested = false;
			Time.time = fixedTime = 0f;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 1f / 60f;
			frameCount = 0;
			Input.Clear();
		}

		internal static void RequestLoad(object scene) => pendingLoad = scene;

		/// <summary>Carries out a load that a script asked for, if any.</summary>
		public static void FlushLoad()
		{
			if (pendingLoad == null) return;
			var scene = pendingLoad;
			pendingLoad = null;
			Load(scene);
		}

		public static void Load(object scene)
		{
			// A scene name missing from indexByName gives -1 and then an ArgumentException, unlike
			// Unity, which logs an error and loads nothing.
			int index = scene is int i ? i : indexByName.TryGetValue(scene.ToString(), out var n) ? n : -1;
			if (!builders.ContainsKey(index)) throw new ArgumentException("no scene " + scene);
			Unload();
			loads++;
			loadedIndex = index;
			loadedName = nameByIndex[index];
			Console.WriteLine($"Scene {loadedName} ({index}) loaded");
			building = true;
			try { builders[index](); }
			finally { building = false; }
			foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) Activate(go);
		}

		static void Unload()
		{
			foreach (var go in objects.Where(g => g.transform.parent == null).ToList())
				if (go.activeInHierarchy) Deactivate(go);
			foreach (var go in objects) go.destroyed = true;
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			contacts.Clear();
		}

		/// <summary>Takes an object built in the scene out of it, as a prefab asset that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (var t in go.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.inScene = false;
				objects.Remove(t.gameObject);
			}
			return go;
		}

		/// <summary>Every object of the loaded scene, active or not, in the order they were made.</summary>
		public static IEnumerable<GameObject> SceneObjects => objects.Where(g => !g.destroyed);

		internal static IEnumerable<GameObject> ActiveObjects() => objects.Where(g => !g.destroyed && g.activeInHierarchy);

		internal static void Created(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && Live(c.gameObject))
			{
				Awaken(mb);
				if (mb.enabled) Call(mb, "OnEnable");
			}
		}

		static bool Live(GameObject go) => go.inScene && !building && !cloning && go.activeInHierarchy;

		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (!go.inScene || building || cloning || was == go.activeInHierarchy) return;
			if (was) Deactivate(go); else Activate(go);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !Live(b.gameObject)) return;
			if (!mb.enabled) Call(mb, "OnDisable");
			else
			{
				Awaken(mb);
				Call(mb, "OnEnable");
			}
		}

		/// <summary>Awake runs once for a script, the first time it is live.</summary>
		static void Awaken(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		static void Activate(GameObject go)
		{
			if (!go.activeSelf || go.destroyed) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				Awaken(mb);
				if (mb.enabled && go.activeInHierarchy) Call(mb, "OnEnable");
			}
			foreach (var child in go.transform.children.ToList()) Activate(child.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			if (!go.activeSelf) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
				coroutines.RemoveAll(c => c.owner == mb);
			}
			foreach (var child in go.transform.children.ToList()) Deactivate(child.gameObject);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message method (private ones too) with its one argument or none.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg = null)
		{
			var m = Method(mb.GetType(), name);
			if (m == null) return false;
			var ps = m.GetParameters();
			if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg)) return false;
			Guard(mb, name, () => m.Invoke(mb, ps.Length == 0 ? null : new[] { arg }));
			return true;
		}

		static void Guard(MonoBehaviour mb, string name, Action action)
		{
			try { action(); }
			catch (TargetInvocationException e) { Report(mb.GetType(), name, e.InnerException); }
			catch (Exception e) { Report(mb.GetType(), name, e); }
		}

		/// <summary>Prints and keeps an exception that a script raised; play goes on.</summary>
		public static void Report(Type type, string name, Exception e)
		{
			string line = $"{e.GetType().Name} in {type.Name}.{name}: {e.Message}";
			Errors.Add(line);
			Console.WriteLine(line);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay) => invokes.Add((mb, method, Time.time + delay));
		internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.target == mb && i.method == method);

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = mb, name = name };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (var c in coroutines.Where(c => c.owner == mb && (name == null || c.name == name))) c.done = true;
			coroutines.RemoveAll(c => c.done);
		}

		static void Step(Coroutine c)
		{
			c.stepFrame = frameCount;
			Guard(c.owner, "coroutine", () =>
			{
				while (c.stack.Count > 0 && !c.done)
				{
					var top = c.stack.Peek();
					if (!top.MoveNext()) { c.stack.Pop(); continue; }
					if (top.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
					// Any yielded value other than WaitForSeconds or an IEnumerator waits one
					// frame, unlike Unity, where WaitForFixedUpdate, WaitForEndOfFrame and other
					// yield instructions have their own timing.
					c.resumeAt = top.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
					return;
				}
				c.done = true;
			});
			if (c.stack.Count == 0) c.done = true;
		}

		/// <summary>Runs an action at the end of the next frame (ads finishing, for one).</summary>
		internal static void Later(Action action) => later.Add((action, frameCount));

		/// <summary>
		/// A zero delay destroys at once and sends no OnDestroy message, unlike Unity, which
		/// destroys at the end of the current frame and calls OnDestroy.
		/// </summary>
		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (t > 0f) { destroys.Add((obj, Time.time + t)); return; }
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy && go.inScene) Deactivate(go);
				go.transform.parent?.children.Remove(go.transform);
				foreach (var tr in go.GetComponentsInChildren<Transform>(true))
				{
					tr.gameObject.destroyed = true;
					foreach (var c in tr.gameObject.components) c.destroyed = true;
					objects.Remove(tr.gameObject);
				}
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.enabled && Live(c.gameObject)) Call(mb, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			invokes.RemoveAll(i => i.target.destroyed || i.target.gameObject == null || i.target.gameObject.destroyed);
			coroutines.RemoveAll(co => co.owner.destroyed || co.owner.gameObject.destroyed);
		}

		static IEnumerable<T> Live<T>() => ActiveObjects().ToList().SelectMany(g => g.components.OfType<T>()).ToList();
		static bool Runs(MonoBehaviour mb) => mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy;
		static IEnumerable<MonoBehaviour> Running() => Live<MonoBehaviour>().Where(Runs);

		/// <summary>Plays one frame of 1/60 s scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			frameCount++;
			// Each frame lasts exactly timeScale/60 seconds, unlike Unity, which measures the real
			// time the previous frame took.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> toStart;
			while ((toStart = Running().Where(mb => !mb.started).ToList()).Count > 0)
				foreach (var mb in toStart.Where(Runs))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			// Each fixed step here moves bodies and sends trigger stays before FixedUpdate,
			// whereas Unity calls FixedUpdate first and then simulates physics and sends trigger
			// messages; Time.time also keeps the frame's value here instead of Unity's fixed time.
			while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Physics.Step(Live<Component>());
				foreach (var (a, b) in contacts.ToList())
					if (Touching(a, b)) { a.gameObject.SendMessage("OnTriggerStay", b); b.gameObject.SendMessage("OnTriggerStay", a); }
				foreach (var mb in Running().Where(mb => mb.started)) if (Runs(mb)) Call(mb, "FixedUpdate");
			}
			Time.deltaTime = Time.timeScale / 60f;
			foreach (var agent in Live<AI.NavMeshAgent>()) agent.Move(Time.deltaTime);
			foreach (var mb in Running().Where(mb => mb.started)) if (Runs(mb)) Call(mb, "Update");
			foreach (var inv in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToList())
			{
				invokes.Remove(inv);
				if (!inv.target.destroyed) Call(inv.target, inv.method);
			}
			foreach (var c in coroutines.ToList())
				if (!c.done && c.stepFrame < frameCount && c.resumeAt <= Time.time) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (var d in destroys.Where(d => d.at <= Time.time).ToList()) { destroys.Remove(d); Destroy(d.obj, 0f); }
			foreach (var l in later.Where(l => l.frame < frameCount).ToList())
			{
				later.Remove(l);
				try { l.action(); }
				catch (Exception e) { Report(e.TargetSite?.DeclaringType ?? typeof(Runtime), e.TargetSite?.Name ?? "Later", e); }
			}
			Input.NextFrame();
			FlushLoad();
		}

		static Collider ColliderOf(GameObject go) => go.components.OfType<Collider>().FirstOrDefault(c => c.enabled);

		static bool Touching(Collider a, Collider b)
		{
			bool on = !a.destroyed && !b.destroyed && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;
			if (!on) contacts.Remove((a, b));
			return on;
		}

		/// <summary>enter, exit or hit between two objects, sent to both, as Unity's physics would.</summary>
		public static string Contact(string kind, GameObject a, GameObject b)
		{
			Collider ca = ColliderOf(a), cb = ColliderOf(b);
			if (ca == null || cb == null || !a.activeInHierarchy || !b.activeInHierarchy)
				return $"no contact: {(ca == null || !a.activeInHierarchy ? a.name : b.name)} has no enabled collider or is inactive";
			// Only OnCollisionEnter is sent; unlike Unity, this runtime never sends
			// OnCollisionStay or OnCollisionExit.
			if (kind == "hit")
			{
				a.SendMessage("OnCollisionEnter", new Collision(cb));
				b.SendMessage("OnCollisionEnter", new Collision(ca));
				return null;
			}
			string message = kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
			if (kind == "enter") contacts.Add((ca, cb)); else contacts.Remove((ca, cb));
			a.SendMessage(message, cb);
			b.SendMessage(message, ca);
			return null;
		}

		internal static T Clone<T>(T original, Vector3? position = null, Quaternion? rotation = null) where T : Object
		{
			var source = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			cloning = true;
			GameObject copy;
			try
			{
				copy = CopyHierarchy(source, null, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			finally { cloning = false; }
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!building) Activate(copy);
			return (T)map[original];
		}

		static GameObject CopyHierarchy(GameObject from, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(from.name) { tag = from.tag, m_Active = from.m_Active };
			map[from] = go;
			map[from.transform] = go.transform;
			go.transform.SetParent(parent, false);
			go.transform.localPosition = from.transform.localPosition;
			go.transform.localRotation = from.transform.localRotation;
			go.transform.localScale = from.transform.localScale;
			foreach (var c in from.components.Where(c => !(c is Transform)))
			{
				var nc = (Component)Activator.CreateInstance(c.GetType());
				nc.gameObject = go;
				go.components.Add(nc);
				map[c] = nc;
			}
			foreach (var child in from.transform.children) CopyHierarchy(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>
		/// Copies every writable instance field, private and non-serialized ones included, unlike
		/// Unity's Instantiate, which carries over only serialized fields; readonly fields keep the
		/// values the new instance was constructed with.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (var t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		/// <summary>References into the copied hierarchy point at the copy; arrays, lists and plain
		/// serializable objects are copied, as Unity's serializer does.</summary>
		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) return value;
			if (value is Object) return map.TryGetValue(value, out var mapped) ? mapped : value;
			if (value is Array array)
			{
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			if (value is Dictionary<string, object> dictionary) return new Dictionary<string, object>(dictionary);
			if (Attribute.IsDefined(value.GetType(), typeof(SerializableAttribute)) && value.GetType().Assembly == typeof(Object).Assembly && !(value is Delegate))
			{
				var copy = Activator.CreateInstance(value.GetType());
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}
}
