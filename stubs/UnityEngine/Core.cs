// Stand-in for the Unity engine (not rebuilt): objects, components and their lifecycle, with only
// the members that the scripts use. Runtime.cs plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string m_Name;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c && c.gameObject != null ? c.gameObject.m_Name : m_Name; }
			set { if (this is Component c && c.gameObject != null) c.gameObject.m_Name = value; else m_Name = value; }
		}

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => Runtime.Clone(original);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Runtime.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj, float t = 0f) => Runtime.Destroy(obj, t);

		public static T FindObjectOfType<T>() where T : Object
		{
			return Runtime.ActiveObjects().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool m_Active = true;
		internal bool inScene;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Runtime.Created(this);
		}

		public bool activeSelf => m_Active;
		public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			bool was = activeInHierarchy;
			m_Active = value;
			Runtime.ActiveChanged(this, was);
		}

		public bool CompareTag(string t) => tag == t;
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Runtime.Added(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy) return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}

		/// <summary>
		/// Matches the name only. Unity's Find also takes a path with slashes through the
		/// hierarchy; here such a path matches nothing unless an object's name holds those slashes.
		/// </summary>
		public static GameObject Find(string name) => Runtime.ActiveObjects().FirstOrDefault(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Runtime.ActiveObjects().Where(g => g.tag == tag).ToArray();

		/// <summary>Calls the named method, with its one argument or none, on each script of the object.</summary>
		public bool SendMessage(string methodName, object value = null)
		{
			// Unity's SendMessage returns nothing and by default logs an error when no script has
			// the method; this one reports whether any script did, with no error.
			bool found = false;
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				found |= Runtime.Call(mb, methodName, value);
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Runtime.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Console.WriteLine(message);
		public void Invoke(string methodName, float time) => Runtime.AddInvoke(this, methodName, time);
		public void CancelInvoke(string methodName) => Runtime.CancelInvoke(this, methodName);
		public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => Runtime.StartCoroutine(this, (IEnumerator)Runtime.Method(GetType(), methodName).Invoke(this, null), methodName);
		public void StopCoroutine(string methodName) => Runtime.StopCoroutines(this, methodName);
		public void StopAllCoroutines() => Runtime.StopCoroutines(this, null);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal int stepFrame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
