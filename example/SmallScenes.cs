/*
 * Program.Register passes Loading and Intro to Runtime.AddScene under build indexes 1 and 2. Each
 * method only creates objects and sets up their components, and the two share no state.
 */
using UnityEngine;
using UnityEngine.Playables;
using static Build;

/// <summary>
/// Scene 1, "LoadingScene", with the screen-fitted sprites of the loading screen, and scene 2,
/// "Intro", the opening cutscene with its loader.
/// </summary>
static class SmallScenes
{
	public static void Loading()
	{
		Go("Loading").Add<LoadingScene>();
		Go("LoadingCamera", null, true, "MainCamera").Add<Camera>(c => c.orthographicSize = 5f);
		Go("Background").With<SpriteRenderer>(r => r.sprite = Sprite("background", 4f, 2f)).Add<SpriteResizer>();
		Go("Banner").With<SpriteRenderer>(r => r.sprite = Sprite("banner", 2f, 1f)).Add<WidthResize>();
		Go("Sidebar").With<SpriteRenderer>(r => r.sprite = Sprite("sidebar", 1f, 2f)).Add<HeightResize>();
		var logo = Go("Logo");
		logo.transform.localScale = new Vector3(2f, 2f, 2f);
		logo.Add<SpriteResizer>();
	}

	public static void Intro()
	{
		var loader = Go("LevelLoader");
		loader.Add<LevelLoader>(l =>
		{
			// The panel is assigned first because the bar on the next line is made with it as an
			// argument.
			l.loadingPannel = Go("IntroLoadingPanel", loader, false);
			l.loagingBar = Picture("IntroLoadingBar", l.loadingPannel, 0f);
			l.timeline = Go("Timeline", loader).Add<PlayableDirector>();
			l.SkipButton = Go("BtnSkip", loader);
		});
		var cutscene = Go("Cutscene");
		cutscene.Add<Mission1Extra>(m =>
		{
			m.cam1 = Go("CutCam1", cutscene, false);
			m.cam2 = Go("CutCam2", cutscene, false);
			m.cam3 = Go("CutCam3", cutscene, false);
			m.menupaenl = Go("IntroMenu", cutscene, false);
		});
		// Kept in a variable because Head's LookAtHead and FollowCam's SmoothFollow both take its
		// transform as their target, so it must exist before those two lines.
		var walker = Go("Walker").With<MoveBetweenPoints>();
		Go("Head", null, true, null, 0f, 5f).Add<LookAtHead>(l => l.target = walker.transform);
		Go("FollowCam", null, true, null, 0f, -10f).Add<SmoothFollow>(s => s.target = walker.transform);
		Go("Toggler").Add<ActiveStateToggler>();
		Go("QuitButton").Add<ApplicationManager>();
	}
}
