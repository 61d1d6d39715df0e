/// <summary>
/// Set while a Vungle ad is on screen.
/// </summary>
public static class AppController
{
	public static bool adShowing;
}
