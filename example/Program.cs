using UnityEngine;

/// <summary>
/// The start: registers the scenes by the names and build indexes that the scripts load, then
/// plays them from typed commands (see README).
/// </summary>
public static class Program
{
	public static void Register()
	{
		Runtime.AddScene(0, MenuScene.Build, "MainMenu");
		Runtime.AddScene(1, SmallScenes.Loading, "LoadingScene");
		Runtime.AddScene(2, SmallScenes.Intro, "Intro");
		Runtime.AddScene(3, CityScene.Build, "Miami", "GamePlay");
	}

	public static void Main()
	{
		Register();
		Host.Run(System.Console.In);
	}
}
