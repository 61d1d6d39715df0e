/*
 * Builds the main menu scene: the sound manager, the purchase manager, a menu camera aimed at the
 * first of three camera points, and the clouds. A canvas holds four hidden selection panels and
 * the MainMenu wired to them. The character, vehicle and level selection components are created
 * after the purchase manager, and MyIAPManager receives them only at the end. Sounds is public so
 * the city can build its own copy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using static Build;

/// <summary>
/// Scene 0, "MainMenu": the main menu, the character and vehicle shops, mode and mission selection,
/// with the purchase manager, the sounds, the menu camera and the clouds.
/// </summary>
static class MenuScene
{
	public static void Build()
	{
		// The returned component is not kept here.
		Sounds();
		var iap = Go("MyIAPManager").Add<MyIAPManager>();
		// Three points at x = 0, 10 and 20, z = -5; the camera starts on the first, and all three
		// go to the character selection.
		var cameraPoints = Array(i => Go("CamPoint" + i, null, true, null, i * 10f, -5f), 3);
		var menuCamera = Go("MenuCamera", null, true, "MainCamera").With<Camera>().Add<MainMenuCamera>(c => c.target = cameraPoints[0].transform);
		Clouds();

		var canvas = Go("Canvas");
		var characters = Go("CharacterSelection", canvas, false);
		var vehicles = Go("VehicleSelection", canvas, false);
		var modes = Go("ModeSelection", canvas, false);
		var missions = Go("MissionSelection", canvas, false);
		// The character camera starts active and the vehicle camera inactive; BtnVehicles swaps
		// them.
		var characterCamera = Go("CharacterCamera").With<Camera>();
		var vehicleCamera = Go("VehicleCamera", null, false).With<Camera>();

		var main = Go("MainMenu", canvas);
		main.Add<MainMenu>(m =>
		{
			m.mainMenu = Go("MainMenuPanel", main);
			m.settingPannel = Go("SettingPanel", main, false);
			m.soundBar = Go("SoundBar", m.settingPannel).Add<Slider>();
			m.loadingScreen = Go("LoadingScreen", main, false);
			m.loadingbar = Picture("LoadingBar", m.loadingScreen, 0f);
			m.lostDataPannel = Go("LostDataPanel", main, false);
			Label("LostDataText", m.lostDataPannel, "Starting over erases your saved progress. Continue?");
			m.QuitPanel = Go("QuitPanel", main, false);
			m.systemMemory = Label("SystemMemory", main);
			m.screenManger = Go("ScreenManager", main).Add<ScreenManager>();
			m.menuVideo = Go("MenuVideo", main).Add<VideoPlayer>();
			m.menubg = Go("MenuBg", main);
			m.selectionPannel = characters;
		});

		var selection = characters.Add<ObjectSelection>(s =>
		{
			// Page 0 holds the free character. Its select button shows while its buy and price
			// panels are hidden. Pages 1 and 2, priced 500 and 1000, show buy and price instead.
			s.character = Array(i => Go("Character" + i, null, true, null, i * 10f), 3);
			s.price = new[] { 0, 500, 1000 };
			s.bg = Array(i => Go("Page" + i, characters, i == 0), 3);
			s.buyButton = Array(i => Go("BuyButton" + i, s.bg[i], i > 0), 3);
			s.pricePannel = Array(i => Go("PricePanel" + i, s.bg[i], i > 0), 3);
			for (int i = 0; i < 3; i++) Label("Price" + i, s.pricePannel[i], s.price[i] + "");
			s.selectButton = Array(i => Go("SelectButton" + i, s.bg[i], i == 0), 3);
			for (int i = 0; i < 3; i++) Label("Label", s.selectButton[i], "Select");
			s.LockPlayer = Array(i => Go("CharLock" + i, s.bg[i]), 3);
			s.BtnNext = Go("BtnNext", characters);
			s.BtnPrevious = Go("BtnPrevious", characters);
			s.errorPannel = Go("ErrorPanel", characters, false);
			s.totalCoins = Label("TotalCoins", characters);
			s.loadingbar = Picture("CharLoadingBar", characters, 0f);
			s.camePosList = System.Array.ConvertAll(cameraPoints, p => p.transform);
			s.mainMenuCamera = menuCamera;
			s.UnloackAllbutton = Go("BtnUnlockAll", characters);
		});
		Go("BtnVehicles", characters).Add<PanelButton>(b =>
		{
			b.show = new[] { vehicles, vehicleCamera };
			b.hide = new[] { characters, characterCamera };
		});
		// Set outside the MainMenu setup, because the ObjectSelection is created after it.
		main.GetComponent<MainMenu>().selection = selection;

		var vehicleSelection = vehicles.Add<VehicleSelection>(v =>
		{
			// Only Vehicle0 starts active. Vehicles sit at x = 100, 110 and 120, priced 0, 800 and
			// 1500.
			v.vehicleModel = Array(i => Go("Vehicle" + i, null, i == 0, null, 100f + i * 10f), 3);
			v.price = new[] { 0, 800, 1500 };
			v.errorPannel = Go("VehicleErrorPanel", vehicles, false);
			v.buyButton = Go("VehicleBuy", vehicles, false);
			v.pricePannel = Go("VehiclePricePanel", vehicles, false);
			v.priceText = Label("VehiclePrice", v.pricePannel);
			v.selectButton = Go("VehicleSelect", vehicles);
			v.modePannel = modes;
			v.vehiclelSlectionPannel = vehicles;
			v.characterSelectionPannel = characters;
			v.unlockAllBtn = Go("BtnUnlockAllCars", vehicles);
			v.totalCoins = Label("VehicleCoins", vehicles);
			v.charaterSelectionCamera = characterCamera;
			v.vehicleSelectionCamera = vehicleCamera;
			v.activePos = Go("ActivePos", null, true, null, 100f, 5f).transform;
		});

		modes.Add<ModeSelection>(m =>
		{
			m.characterSelection = characters;
			m.modeSelection = modes;
			m.vehicleSelection = vehicles;
			m.challangePannel = missions;
		});

		var levels = missions.Add<LevelSelectionController>(l =>
		{
			var buttons = Array(i => Go("Level" + i, missions), 8);
			l.levelButtons = System.Array.ConvertAll(buttons, b => b.AddComponent<Button>());
			l.locksImg = Array(i => Go("MissionLock" + i, buttons[i], false), 8);
			l.modeSelection = modes;
			l.challangeSelection = missions;
			l.missionObjectiveText = Label("Objective", missions);
			l.StartButton = Go("BtnStart", missions);
			l.LockMissionImage = Go("MissionLocked", missions, false);
			l.InAppButton = Go("BtnUnlockMissions", missions, false);
			// The eight buttons take the first eight mission values: 0, 2, 2, 1, 1, 2, 2, 2.
			l.targetKill = CityScene.MissionEnemy[..buttons.Length];
		});

		// Linked last, once all three components exist.
		iap.characters = selection;
		iap.vehicles = vehicleSelection;
		iap.missions = levels;
	}

	/// <summary>The sound manager with its effect and music sources; shared with the city.</summary>
	public static SoundManger Sounds()
	{
		var go = Go("SoundManger");
		return go.Add<SoundManger>(s =>
		{
			s.effectSource = Go("Effects", go).Add<AudioSource>();
			s.musicSource = Go("Music", go).Add<AudioSource>();
			s.clickClip = Clip("click");
			s.selectedClip = Clip("selected");
			s.hitClip = Clip("hit");
			s.menuMusic = Clip("menu music");
			s.gameMusic = Clip("city music");
			s.clubMusic = Clip("club music");
		});
	}

	static void Clouds()
	{
		// Six cloud prefabs, each with a Rigidbody2D and a CloudScript, are all handed to one
		// EnvironmentScript.
		var prefabs = Array(i => Runtime.Prefab(Go("Cloud" + i).With<Rigidbody2D>().With<CloudScript>()), 6);
		Go("Env").Add<EnvironmentScript>(e => e.clouds = prefabs);
	}
}

/// <summary>
/// A UI button's click as the Inspector wires it without a script: it shows some objects and hides
/// others (the engine's own SetActive).
/// </summary>
public class PanelButton : MonoBehaviour
{
	/// <summary>
	/// Both arrays must be set; iterating a null array throws.
	/// </summary>
	public GameObject[] show;
	public GameObject[] hide;

	/// <summary>
	/// Hide runs before show, so an object listed in both ends up active.
	/// </summary>
	public void Click()
	{
		foreach (var go in hide) go.SetActive(false);
		foreach (var go in show) go.SetActive(true);
	}
}
