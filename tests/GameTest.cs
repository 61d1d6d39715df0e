using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example host afresh: an empty save in a file of its own, no scene, time
/// and input reset, GlobalConstant back to its first values, and the output captured. A test
/// fails if any script raised an exception while it ran.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly FieldInfo[] globals = typeof(GlobalConstant).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] initial = globals.Select(f => f.GetValue(null)).ToArray();
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	static GameTest()
	{
		Program.Register();
	}

	protected GameTest()
	{
		Runtime.PrefsPath = Path.Combine(Path.GetTempPath(), "city-tests-playerprefs.txt");
		PlayerPrefs.DeleteAll();
		Runtime.Reset();
		for (int i = 0; i < globals.Length; i++) globals[i].SetValue(null, initial[i]);
		GameControl.FlyinControlOn = false;
		BillingStore.paysForTests = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		UnityEngine.Random.InitState(1);
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Runtime.Errors);
	}

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands) Host.Execute(command);
	}

	protected string Output => output.ToString();
	protected int Count(string text) => Output.Split(text).Length - 1;
	protected static GameObject Obj(string name) => Host.Find(name);
	protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
	protected static string TextOf(string name) => Get<Text>(name).text;
}
