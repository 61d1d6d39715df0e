// Stand-in for the Unity engine (not rebuilt): time, input fed by the host, the save file, the
// application and scene loading, quality, screen, audio volume and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 1f / 60f;
		public static float time;
		public static float timeScale = 1f;
		/// <summary>One physics step a frame at timeScale 1, so input held for a frame reaches FixedUpdate.</summary>
		public static float fixedDeltaTime = 1f / 60f;
	}

	public enum KeyCode { B, C, K, L, T, V, X, Z, LeftShift, Escape }

	/// <summary>Keys and buttons are held by the host for a number of frames; axes keep their value.</summary>
	public static class Input
	{
		static readonly Dictionary<string, int> held = new Dictionary<string, int>();
		static readonly HashSet<string> down = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void Hold(string keyOrButton, int frames)
		{
			if (!held.ContainsKey(keyOrButton)) down.Add(keyOrButton);
			held[keyOrButton] = frames;
		}

		public static void SetAxis(string name, float value) => axes[name] = value;

		internal static void NextFrame()
		{
			down.Clear();
			foreach (var k in held.Keys.ToList()) if (--held[k] <= 0) held.Remove(k);
		}

		internal static void Clear() { held.Clear(); down.Clear(); axes.Clear(); }

		public static bool GetKey(KeyCode key) => held.ContainsKey(key.ToString());
		public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
		public static bool GetButton(string name) => held.ContainsKey(name);
		public static bool GetButtonDown(string name) => down.Contains(name);
		public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;
	}

	/// <summary>The save: kept in memory and written to Runtime.PrefsPath on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == Runtime.PrefsPath) return values;
				values = new Dictionary<string, object>();
				loadedFrom = Runtime.PrefsPath;
				if (File.Exists(loadedFrom))
					foreach (var parts in File.ReadAllLines(loadedFrom).Select(l => l.Split('\t')).Where(p => p.Length == 3))
						values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : parts[1] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t"
				+ Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(loadedFrom);
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string identifier = "com.example.opencity";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int loadedLevel => Runtime.loadedIndex;
		/// <summary>
		/// Only prints the address, unlike Unity, which opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Runtime.quitRequested = true;
		}

		public static void LoadLevel(string name) => Runtime.RequestLoad(name);
		public static void LoadLevel(int index) => Runtime.RequestLoad(index);

		/// <summary>
		/// Queues the load like LoadLevel and returns nothing, unlike Unity, which returns an
		/// AsyncOperation for tracking progress.
		/// </summary>
		public static void LoadLevelAsync(string name) => Runtime.RequestLoad(name);
	}

	public static class QualitySettings
	{
		static int level = 2;
		public static int GetQualityLevel() => level;

		/// <summary>
		/// Only stores and prints the index and ignores applyExpensiveChanges, which Unity uses to
		/// decide whether to apply costly changes such as anti-aliasing.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
			Console.WriteLine("Quality level " + index);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout = -2;
		/// <summary>
		/// Fixed at 1920 by 1080, unlike Unity, which reports the current screen or window size.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Gizmos
	{
		/// <summary>
		/// Draws nothing, unlike Unity, which draws the sphere in the Scene view.
		/// </summary>
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int index) => Runtime.RequestLoad(index);

		public static void LoadSceneAsync(int index) => Runtime.RequestLoad(index);
	}
}
