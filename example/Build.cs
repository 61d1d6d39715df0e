using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers that build scene objects in code and wire them as the Inspector would. Art is a
/// blank placeholder: a clip or sprite with only a name (and a size).
/// </summary>
static class Build
{
	public static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0f, float z = 0f)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.position = new Vector3(x, 0f, z);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(this GameObject go, Action<T> setup = null) where T : Component
	{
		T c = go.AddComponent<T>();
		setup?.Invoke(c);
		return c;
	}

	public static GameObject With<T>(this GameObject go, Action<T> setup = null) where T : Component
	{
		go.Add(setup);
		return go;
	}

	public static Text Label(string name, GameObject parent, string text = "") => Go(name, parent).Add<Text>(t => t.text = text);

	public static Image Picture(string name, GameObject parent, float fill = 1f) => Go(name, parent).Add<Image>(i => i.fillAmount = fill);

	/// <summary>A trigger zone: a sphere collider, on or off.</summary>
	public static GameObject Zone(string name, GameObject parent, float x, float z, string tag = null, bool on = true, bool active = true)
	{
		var go = Go(name, parent, active, tag, x, z);
		go.Add<SphereCollider>(c => c.enabled = on);
		return go;
	}

	/// <summary>A body that the host's enter, exit and hit commands can reach.</summary>
	public static GameObject Body(string name, GameObject parent, float x, float z, string tag = null, bool kinematic = false)
	{
		var go = Go(name, parent, true, tag, x, z);
		go.Add<BoxCollider>();
		go.Add<Rigidbody>(r => r.isKinematic = kinematic);
		return go;
	}

	public static AudioClip Clip(string name) => new AudioClip { name = name };

	public static Sprite Sprite(string name, float width = 1f, float height = 1f)
	{
		return new Sprite { name = name, bounds = new Bounds { size = new Vector3(width, height, 0f) } };
	}

	/// <summary>Sets a private [SerializeField] field, as the Inspector does.</summary>
	public static void Serialized(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	public static GameObject[] Array(Func<int, GameObject> make, int count)
	{
		var list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = make(i);
		return list;
	}
}
