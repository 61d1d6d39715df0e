/*
 * Drives the game from text. Run loads scene 0, plays one frame, then passes each input line to
 * Execute until input ends, a line reads "quit", or Runtime.quitRequested is set. Execute splits a
 * line into words and dispatches on the first one: loading, calling methods, playing frames,
 * holding input, contact events, reading or writing members, prefs and printing the hierarchy. Any
 * exception is printed as "error: …" and the next line still runs. After every command the pending
 * load is flushed, and a changed load count costs one extra frame. Find turns the names in
 * commands into objects.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the engine's part: loads scene 0, then reads one command a line and plays frames.
/// </summary>
public static class Host
{
	/// <summary>
	/// Numbers in commands always parse with '.' as the decimal point, whatever the machine's
	/// culture.
	/// </summary>
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	public static void Run(TextReader input)
	{
		Runtime.Load(0);
		Runtime.Frame();
		string line;
		while (!Runtime.quitRequested && (line = input.ReadLine()) != null && line.Trim() != "quit")
			Execute(line);
	}

	public static void Execute(string line)
	{
		// Blank lines and lines whose first word starts with '#' are ignored.
		string[] p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0 || p[0].StartsWith("#")) return;
		// Compared after the command, to see whether it loaded a scene.
		int loads = Runtime.loads;
		try
		{
			switch (p[0])
			{
				// A numeric argument loads by index; anything else is passed on as a name string.
				case "load": Runtime.Load(int.TryParse(p[1], out int index) ? (object)index : p[1]); break;
				case "click":
					// Every word after the method name is rejoined with single spaces into one
					// argument.
					Click(p[1], p[2], p.Length > 3 ? string.Join(" ", p.Skip(3)) : null);
					Play(1);
					break;
				case "frames": Play(int.Parse(p[1])); break;
				// Seconds become frames at 60 per second. The small subtraction keeps float error
				// from adding a frame: 0.1 gives 6.0000001 − 0.001, which rounds up to 6, and 0
				// gives no frames.
				case "wait": Play((int)Math.Ceiling(float.Parse(p[1], Invariant) * 60f - 0.001f)); break;
				// Enum.Parse rejects unknown key names and passes the enum's own spelling to Hold;
				// button names are passed as typed.
				case "key": Hold(Enum.Parse<KeyCode>(p[1]).ToString(), p); break;
				case "button": Hold(p[1], p); break;
				case "axis": Input.SetAxis(p[1], float.Parse(p[2], Invariant)); break;
				case "enter": case "exit": case "hit":
					string refused = Runtime.Contact(p[0], Find(p[1]), Find(p[2]));
					if (refused != null) Console.WriteLine(refused);
					break;
				case "set": Member(p[1], p[2]); break;
				// Every word between the command and the last word forms the key, so "pref Total
				// Coins 500" sets key "Total Coins" to 500.
				case "pref": Pref(string.Join(" ", p.Skip(1).Take(p.Length - 2)), p[p.Length - 1]); break;
				case "show":
					if (p.Length > 1 && p[1].Contains('.')) Console.WriteLine(Member(p[1]));
					else Show(p.Length > 1 ? Find(p[1]) : null);
					break;
				default: Console.WriteLine("unknown command: " + p[0]); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
		// Runs even when the command threw.
		Runtime.FlushLoad();
		// A loaded scene shows only after its first frame, when its scripts have started.
		if (Runtime.loads != loads) Play(1);
	}

	static void Play(int frames)
	{
		for (int i = 0; i < frames && !Runtime.quitRequested; i++) Runtime.Frame();
	}

	static void Hold(string name, string[] p)
	{
		// The frame count defaults to 1; the input stays held for exactly the frames played.
		int frames = p.Length > 2 ? int.Parse(p[2]) : 1;
		Input.Hold(name, frames);
		Play(frames);
	}

	/// <summary>An object by name (active ones first), by name + "(Clone)", or by tag; "name#n" is
	/// the n-th of that name, from 0.</summary>
	public static GameObject Find(string name)
	{
		int n = 0;
		int hash = name.LastIndexOf('#');
		// "Car#1" becomes n = 1 and name "Car". A '#' at position 0 is kept as part of the name.
		if (hash > 0) { n = int.Parse(name.Substring(hash + 1)); name = name.Substring(0, hash); }
		// OrderBy is stable, so within active and inactive objects the scene order is kept.
		var all = Runtime.SceneObjects.OrderBy(g => g.activeInHierarchy ? 0 : 1).ToList();
		var found = all.Where(g => g.name == name).ToList();
		if (found.Count == 0) found = all.Where(g => g.name == name + "(Clone)").ToList();
		if (found.Count == 0) found = all.Where(g => g.tag == name).ToList();
		if (found.Count <= n) throw new ArgumentException("no object " + name + (hash > 0 ? "#" + n : ""));
		return found[n];
	}

	/// <summary>A public method of the active object's components, or else of a static class by that name.</summary>
	static void Click(string target, string method, string arg)
	{
		Type staticClass = TypeNamed(target);
		object[] owners = { null };
		// In reflection a C# static class is both abstract and sealed. Any other type with that
		// name falls through to an object lookup.
		if (staticClass == null || !staticClass.IsAbstract || !staticClass.IsSealed)
		{
			GameObject go = Find(target);
			if (!go.activeInHierarchy) throw new ArgumentException(target + " is not active");
			owners = go.GetComponents<MonoBehaviour>();
		}
		foreach (var owner in owners)
		{
			// The first component with a public method of that name and the right parameter count
			// (0 or 1) wins; later components are not tried.
			var m = (owner?.GetType() ?? staticClass).GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
			// An exception thrown inside the called method is handed to Runtime.Report instead of
			// reaching Execute.
			try { m.Invoke(owner, args); }
			catch (TargetInvocationException e) { Runtime.Report(m.DeclaringType, method, e.InnerException); }
			return;
		}
		throw new ArgumentException($"no method {method} on {target}");
	}

	/// <summary>A type of the game or of the engine's stand-in, by its name without namespace.</summary>
	static Type TypeNamed(string name) => typeof(GlobalConstant).Assembly.GetTypes().FirstOrDefault(t => t.Name == name);

	static object Convert(string value, Type type)
	{
		// Enums are parsed by name; everything else goes through ChangeType with invariant
		// culture.
		if (type.IsEnum) return Enum.Parse(type, value);
		return System.Convert.ChangeType(value, type, Invariant);
	}

	/// <summary>Type.member for a static, object.Component.member for a component's: its value, or
	/// with a value given, sets it.</summary>
	static object Member(string target, string value = null)
	{
		string[] parts = target.Split('.');
		object owner = null;
		Type type;
		// Three parts mean object.Component.member, matched by the component's simple type name;
		// otherwise the first part is a type name.
		if (parts.Length == 3)
		{
			GameObject go = Find(parts[0]);
			owner = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[1])
				?? throw new ArgumentException($"no {parts[1]} on {parts[0]}");
			type = owner.GetType();
		}
		else
			type = TypeNamed(parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
		// Only public members are found: static ones for a type, instance ones for a component.
		var flags = BindingFlags.Public | (owner == null ? BindingFlags.Static : BindingFlags.Instance);
		string member = parts[parts.Length - 1];
		FieldInfo field = type.GetField(member, flags);
		PropertyInfo property = type.GetProperty(member, flags);
		// A field is preferred over a property of the same name. Without a value, the current
		// value is returned.
		if (value == null && (field != null || property != null)) return field != null ? field.GetValue(owner) : property.GetValue(owner);
		if (field != null) field.SetValue(owner, Convert(value, field.FieldType));
		else if (property != null && property.CanWrite) property.SetValue(owner, Convert(value, property.PropertyType));
		else throw new ArgumentException($"no {(value == null ? "" : "settable ")}{member} on {type.Name}");
		// Returns the text as given, not the converted value.
		return value;
	}

	static void Pref(string key, string value)
	{
		// Integers first. A float only when a '.' is present, so "500" is an int, "0.5" a float
		// and "abc" a string.
		if (int.TryParse(value, out int i)) PlayerPrefs.SetInt(key, i);
		else if (value.Contains('.') && float.TryParse(value, NumberStyles.Float, Invariant, out float f)) PlayerPrefs.SetFloat(key, f);
		else PlayerPrefs.SetString(key, value);
	}

	static void Show(GameObject go)
	{
		if (go != null)
		{
			// Scale is printed only when it differs from one.
			string scale = go.transform.localScale == Vector3.one ? "" : " scale " + go.transform.localScale;
			Console.WriteLine($"{go.name}{Details(go)} at {go.transform.position}{scale} facing {go.transform.eulerAngles.y:F0}{(go.activeInHierarchy ? "" : " (inactive)")}");
			for (int i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, 1);
			return;
		}
		// Without an object, every active root is printed.
		foreach (var root in Runtime.SceneObjects.Where(g => g.transform.parent == null && g.activeSelf)) Print(root, 0);
	}

	static void Print(GameObject go, int depth)
	{
		// An inactive object hides its whole subtree.
		if (!go.activeSelf) return;
		Console.WriteLine(new string(' ', depth * 2) + go.name + Details(go));
		for (int i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, depth + 1);
	}

	/// <summary>
	/// Adds a note only for state that differs from the default: partial fill or alpha, disabled
	/// components, kinematic bodies. Animator parameters are sorted by name, and floats are shown
	/// with up to two decimals.
	/// </summary>
	static string Details(GameObject go)
	{
		string s = "";
		foreach (var c in go.GetComponents<Component>())
		{
			if (c is Text t) s += $" \"{t.text.Replace("\n", "\\n")}\"";
			if (c is Image im)
				s += (im.fillAmount < 1f ? $" fill={im.fillAmount:F2}" : "") + (im.sprite != null ? " sprite=" + im.sprite.name : "")
					+ (im.canvasRenderer.GetAlpha() < 1f ? $" alpha={im.canvasRenderer.GetAlpha():F1}" : "");
			if (c is Slider sl) s += $" value={sl.value:F2}";
			if (c is Button b && !b.interactable) s += " not-interactable";
			if (c is Animator a && a.parameters.Count > 0)
				s += " {" + string.Join(" ", a.parameters.OrderBy(kv => kv.Key).Select(kv => kv.Key + "=" + (kv.Value is float f ? f.ToString("0.##", Invariant) : kv.Value))) + "}";
			if (c is Rigidbody body && body.isKinematic) s += " kinematic";
			if (c is StatusInGame status) s += " hp=" + status.hp.ToString(Invariant);
			if (c is TouchController tc) s += " zones on: " + string.Join(",", tc.touchZones.Where(z => z.enableGetButton).Select(z => z.name));
			if ((c is Behaviour be && !be.enabled) || (c is Collider co && !co.enabled) || (c is Renderer r && !r.enabled))
				s += $" [{c.GetType().Name} off]";
		}
		return s;
	}
}
