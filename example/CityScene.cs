/*
 * Builds the city in code, in the order its wiring needs. The sound manager, touch zones and
 * camera come first. The canvas with its HUD, guide, fade, stores and achievements follows, then
 * the pedestrian spawner and two cars. The GameController component comes after those, with three
 * players, ten start positions and ten targets. The references that guide points need are gathered
 * into one Points instance, which Missions and Tour use to wire every mission finish, door and
 * errand point. World adds the free-standing props last; nothing else refers to them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using static Build;

/// <summary>
/// Scene 3, the city ("Miami" for the loading scene, "GamePlay" for the intro): the spawned
/// character and its camera, the HUD and its stores, the ten missions, the guide points, and the
/// props, crowds and enemies around them. Objects start in the order the scripts need: the game
/// controller first, since others take the player from it.
/// </summary>
static class CityScene
{
	/// <summary>
	/// One entry per mission, indexed from 0. Mission m gets MissionEnemy[m] + 1 policemen, so
	/// mission 3 (value 1) gets two. ActivateMissions receives the whole array, and the menu's
	/// level selection takes the first eight entries.
	/// </summary>
	public static readonly int[] MissionEnemy = { 0, 2, 2, 1, 1, 2, 2, 2, 2, 2 };
	/// <summary>
	/// The position in this array decides each zone's flags. Indices 0–1 and 8–10 get disableGui
	/// true and enableGetButton false; indices 2–7 get the reverse.
	/// </summary>
	static readonly string[] ZoneNames =
		{ "Fire1", "SwitchGun", "SwichControlShoot", "Jump", "Run", "punch", "kick", "Reload", "SwichControlFight", "Dance", "StopExercise" };

	public static void Build()
	{
		// Only the empty object exists here. Its GameController is added further down, because
		// that setup assigns the canvas, camera and AI control, which must already exist.
		var controllerObject = Go("GameController");
		Go("GameControl").Add<GameControl>();
		// Builds a separate SoundManger object for this scene; the returned component is passed to
		// the door points through Points.
		var sound = MenuScene.Sounds();
		Go("MyIAPManager").Add<MyIAPManager>();
		var touch = Go("TouchController").Add<TouchController>(t =>
		{
			// enableGetButton is always the negation of disableGui. For example, "Jump" (i = 3)
			// gets GetButton on and GUI on, while "Dance" (i = 9) gets both the other way round.
			t.touchZones = ZoneNames.Select((n, i) => new TouchController.TouchZone
				{ name = n, disableGui = i <= 1 || i >= 8, enableGetButton = !(i <= 1 || i >= 8) }).ToArray();
			t.sticks = new[] { new TouchController.TouchStick { name = "Horizontal" }, new TouchController.TouchStick { name = "Vertical" } };
		});
		// The camera starts inactive and carries the MainCamera tag; GameController receives it
		// below.
		var camera = Go("MainCamera", null, false, "MainCamera");
		camera.Add<Camera>();
		camera.Add<FollowTargetCamera>(f =>
		{
			// Serialized looks the private field up by exact name. A misspelt name makes GetField
			// return null, and SetValue then throws NullReferenceException.
			Serialized(f, "rotationDamping", 3f);
			Serialized(f, "heightDamping", 2f);
			// The MotionBlur sits on the camera object itself and starts disabled. Add returns the
			// new component, so the same instance is both added and assigned.
			f.cameraMotionBlur = camera.Add<MotionBlur>(m => m.enabled = false);
		});

		var canvas = Go("Canvas");
		var hud = Go("MainControl", canvas);
		// The returned GameUI is passed on to Stores, so the video store can reach the HUD panels.
		var gameUI = Hud(canvas, hud);
		var guide = Guide(canvas, hud);
		// The white screen is a Picture at full fill directly under the canvas; the fade's
		// controller is the HUD root.
		var fade = Go("FadeInFadeOut", canvas).Add<FadeInFadeOut>(f =>
		{
			f.whiteScreen = Picture("WhiteScreen", canvas);
			f.controller = hud;
		});
		Stores(canvas, hud, gameUI);
		Achievements(canvas, hud);

		// The one pedestrian prefab that CreateAI spawns, every 10 seconds as set below, at the
		// two sidewalk points.
		var pedestrian = Runtime.Prefab(Go("Pedestrian").With<CapsuleCollider>().With<AICharacterControl>());
		var aiControl = Go("AIControl");
		var createAI = aiControl.Add<CreateAI>(c =>
		{
			c.prefabs = new[] { pedestrian };
			c.points = new[] { Go("Sidewalk0", aiControl, true, null, 10f, 20f).transform, Go("Sidewalk1", aiControl, true, null, -10f, 20f).transform };
			c.interval = 10f;
		});
		// Two non-kinematic bodies at x = ±30, z = 20. Only their Rigidbodies are kept, for the
		// door points.
		var cars = new[] { Body("Car0", null, 30f, 20f), Body("Car1", null, -30f, 20f) }.Select(c => c.GetComponent<Rigidbody>()).ToArray();

		// One blood object, shared by all three players' HealthControllers.
		var blood = Runtime.Prefab(Go("Blood"));
		controllerObject.Add<GameController>(g =>
		{
			// Three separate players; index i gives each one a different "Model" child (Model0 to
			// Model2).
			g.player = Array(i => Player(i, blood), 3);
			// Start positions lie at x = 0, 50, … 450, with z = 0. Targets sit 30 further along x
			// at z = 40, so Target2 is at (130, 40).
			g.drivingModeposition = Array(i => Go("Start" + i, null, true, null, i * 50f), 10).Select(o => o.transform).ToArray();
			g.target = Array(i => Go("Target" + i, null, true, null, i * 50f + 30f, 40f), 10);
			g.Canvas = canvas;
			g.camera = camera;
			g.AIControl = aiControl;
			g.firstPoint = Go("FirstPoint", null, false);
		});

		// Points must be filled before Missions and Tour run. Add invokes each setup immediately,
		// so Point and Door read these fields at that moment.
		var points = new Points { guide = guide, fade = fade, touch = touch, sound = sound, createAI = createAI, cars = cars, controller = controllerObject.GetComponent<GameController>() };
		Missions(hud, points);
		points.Tour();
		World();
	}

	static GameObject Player(int index, GameObject blood)
	{
		// Each call makes its own Player-tagged object. Its Fist child carries the "fightingOrgan"
		// tag and a sphere collider.
		var p = Runtime.Prefab(Go("Player", null, true, "Player"));
		Go("Model" + index, p);
		p.Add<Animator>();
		p.Add<Rigidbody>();
		p.Add<CapsuleCollider>();
		p.Add<AudioSource>();
		Go("Fist", p, true, "fightingOrgan").Add<SphereCollider>();
		p.Add<ArrowManager>(a =>
		{
			a.arrow = Go("Arrow", p);
			a.bag = Go("Bag", p, false);
		});
		// Both guns start inactive.
		var guns = new[] { Go("Pistol", p, false), Go("Rifle", p, false) };
		p.Add<ThirdPersonUserControl>(u =>
		{
			u.GunsObjects = guns;
			// Built from the same guns array, so the muzzle at index i belongs to GunsObjects[i].
			// Each muzzle starts inactive with a 0.05 s fire rate time.
			u.firMuzzules = guns.Select(g => new ThirdPersonUserControl.FireMuzzulle
				{ firMuzzul = Go("Muzzle", g, false).With<MuzzleDeactivitionController>(m => m.fireRateTime = 0.05f) }).ToArray();
			u.gymEquipment = new[] { Go("Dumbbell", p), Go("Weights", p) };
			u.swimingSoundSource = Go("SwimSound", p, false);
		});
		p.Add<HealthController>(h =>
		{
			h.bloodparticle = blood;
			h.particlePos = Go("Chest", p).transform;
		});
		p.Add<HeadLookController>();
		p.Add<FightController>(f =>
		{
			f.punchSound = new[] { Clip("punch") };
			f.kickSound = new[] { Clip("kick") };
		});
		p.Add<FootStepController>();
		return p;
	}

	static GameUI Hud(GameObject canvas, GameObject hud)
	{
		// GameUI is added to the canvas itself. The money label is under the HUD root, while the
		// mission-complete and game-over panels sit directly under the canvas, inactive.
		return canvas.Add<GameUI>(u =>
		{
			u.panels = new GameUI.Panels { money = Label("Money", hud), missionComplete = Go("MissionComplete", canvas, false) };
			Go("BtnNextMission", u.panels.missionComplete);
			u.panels.gameOver = Go("GameOver", canvas, false);
			u.panels.gameOver.Add<GameOvertTextType>(g =>
			{
				g.txt = Label("Story", u.panels.gameOver, "You are down.");
				g.Loading = Go("GameOverLoading", u.panels.gameOver, false);
			});
		});
	}

	static GuidController Guide(GameObject canvas, GameObject hud)
	{
		// The panel starts hidden, and both of its buttons start hidden inside it.
		var panel = Go("GuidePanel", canvas, false);
		return Go("GuidController", canvas).Add<GuidController>(g =>
		{
			g.guidPannel = panel;
			g.sentence = Label("Sentence", panel);
			g.btnContinue = Go("BtnContinue", panel, false);
			g.btnSkip = Go("BtnSkip", panel, false);
			g.mainControl = hud;
		});
	}

	static void Stores(GameObject canvas, GameObject hud, GameUI gameUI)
	{
		var gunStore = Go("GunStore", canvas, false);
		// The bullet and missile arrays are parallel by index. Bullet item 0 costs 100 for 30 and
		// item 1 costs 250 for 90. Missiles cost 300 for 5 and 700 for 15. Each has two text
		// labels to match.
		Go("GamePlayStore", canvas).Add<GamePlayStore>(s =>
		{
			s.priceItem = new[] { 100, 250 };
			s.itemStrength = new[] { 30, 90 };
			s.priceText = Enumerable.Range(0, 2).Select(i => Label("BulletPrice" + i, gunStore)).ToArray();
			s.strenthTextList = Enumerable.Range(0, 2).Select(i => Label("BulletStrength" + i, gunStore)).ToArray();
			s.LuncherItemPrice = new[] { 300, 700 };
			s.LuncherItemStrength = new[] { 5, 15 };
			s.LuncherpriceText = Enumerable.Range(0, 2).Select(i => Label("MissilePrice" + i, gunStore)).ToArray();
			s.LuncherstrenthTextList = Enumerable.Range(0, 2).Select(i => Label("MissileStrength" + i, gunStore)).ToArray();
			s.gameplayStore = gunStore;
			s.mainPannel = hud;
			s.notEnoghMoneyPannel = Go("NotEnoughMoney", gunStore, false);
			s.playerHeatlhNofiy = Go("HealthNotice", gunStore, false);
			s.purchaseMsg = Go("PurchaseMessage", gunStore, false);
			s.ammoText = Label("StoreAmmo", gunStore);
			s.moneyText = Label("StoreMoney", gunStore);
			s.luncherAmoText = Label("StoreMissiles", gunStore);
			// This missile label sits on the HUD rather than in the store panel, unlike the other
			// ammo texts.
			s.luncherAmoText2 = Label("Missiles", hud);
		});

		var videoStore = Go("VideoStore", canvas, false);
		Go("WatchVideoStore", canvas).Add<WatchVideoStore>(w =>
		{
			// Four video targets match the four count and target labels; eight rewards match the
			// eight reward labels.
			w.numberOfvideo = new[] { 2, 3, 4, 5 };
			w.reward = new[] { 50, 100, 150, 200, 500, 1000, 2500, 5000 };
			w.watchvideoCount = Enumerable.Range(0, 4).Select(i => Label("VideoCount" + i, videoStore)).ToArray();
			w.TotalWatchVideoText = Enumerable.Range(0, 4).Select(i => Label("VideoTarget" + i, videoStore)).ToArray();
			w.rewardText = Enumerable.Range(0, 8).Select(i => Label("Reward" + i, videoStore)).ToArray();
			w.money = Label("VideoMoney", videoStore);
			w.videoStore = videoStore;
			w.mainPannel = hud;
			w.erroPanel = Go("VideoError", videoStore, false);
			w.gunStore = gunStore;
			w.gameUI = gameUI;
		});
	}

	static void Achievements(GameObject canvas, GameObject hud)
	{
		// A single item template, filled with name, description, reward, icon, progress and
		// claim-button children.
		var item = Runtime.Prefab(Go("AchievementItem"));
		item.Add<AchievementItem>(a =>
		{
			a.name = Label("Name", item);
			a.Description = Label("Description", item);
			a.rewardText = Label("Reward", item);
			a.image = Picture("Icon", item);
			// The progress bar starts empty (fill 0).
			a.progressSlider = Picture("Progress", item, 0f);
			a.claimBtn = Go("ClaimBtn", item, false);
		});
		// Both icon sprites are shared by all five achievements.
		Sprite incomplete = Sprite("incomplete"), complete = Sprite("complete");
		var panel = Go("AchievementPanel", canvas, false);
		var badge = Go("Badge", hud);
		Go("Achievements", canvas).Add<AchievementManager>(m =>
		{
			// Each tuple holds name, description, reward points and target progress, in that
			// order.
			m.Achievements = new[]
			{
				("kill 50 girls", "Kill 50 girls", 500, 50), ("kill 50 police man", "Kill 50 policemen", 500, 50),
				("kill 40 civilian male", "Kill 40 civilian men", 400, 40), ("kill 10 queen's guards", "Kill 10 queen's guards", 300, 10),
				("kill 10 huntsman", "Kill 10 huntsmen", 300, 10)
			}.Select(a => new Achievement { Name = a.Item1, Description = a.Item2, RewardPoints = a.Item3, TargetProgress = a.Item4,
				IconIncomplete = incomplete, IconComplete = complete }).ToArray();
			m.achivementPrefeb = item;
			m.achivementContainer = Go("Container", panel);
			m.achivementPannel = panel;
			m.notificationCircle = badge;
			m.notificationCircleText = Label("BadgeText", badge);
			m.ui = hud;
		});
	}

	/// <summary>A character whose death counts: its hp, its walk, its kill rules and, unless arrow is
	/// false, its arrow.</summary>
	static KillStatusUpdate Character(string name, GameObject parent, float x, float z, System.Action<KillStatusUpdate> flags, bool arrow = true)
	{
		// Every character gets the "Human" tag. The StatusInGame is created inside the
		// KillStatusUpdate setup and stored in k.status. The flags callback runs last, after the
		// arrow is assigned.
		var go = Go(name, parent, true, "Human", x, z);
		go.Add<CapsuleCollider>();
		go.Add<AICharacterControl>();
		return go.Add<KillStatusUpdate>(k =>
		{
			k.status = go.Add<StatusInGame>();
			if (arrow) k.arrowObj = Go("EnemyArrow", go, false);
			flags(k);
		});
	}

	static void Missions(GameObject hud, Points points)
	{
		var missionsObject = Go("Missions");
		// Ten empty mission roots under one parent; every per-mission object below is placed under
		// missions[m].
		var missions = Array(m => Go("Mission" + m, missionsObject), 10);
		// Finish point m lies at (m × 50, 60). on: false disables its sphere collider.
		var finish = Array(m => points.Point("FinishPoint" + m, missions[m], m * 50f, 60f, g =>
		{
			g.isSucessPoint = true;
			g.isArrowHide = true;
			g.sentenceList = new[] { "Mission complete!" };
		}, on: false), 10);
		// Guide m shows a one-based mission number, so M2Guide says "Mission 3".
		var guides = Array(m => Go("M" + m + "Guide", missions[m]).With<GuideText>(g =>
		{
			g.firstguide = true;
			g.guidController = points.guide;
			g.sentenceList = new[] { "Mission " + (m + 1) + ": reach the target.", "Follow the arrow." };
		}), 10);
		var police = new System.Collections.Generic.List<AICharacterControl>();
		// The loop starts at 1, so Mission0 gets no policemen or civilian. For m = 2, MissionEnemy
		// is 2: three policemen at x = 103, 104 and 105, and the one at 105 has no arrow. The
		// civilian stands at x = 97.
		for (int m = 1; m < 10; m++)
		{
			for (int k = 0; k <= MissionEnemy[m]; k++)
			{
				// The policeman past the mission's target carries no arrow.
				var p = Character("M" + m + "Police" + k, missions[m], m * 50f + 3f + k, 5f, c => { c.policeman = true; c.police = true; }, k < MissionEnemy[m]);
				// Only mission 1's policemen go into the list handed to the activator.
				if (m == 1) police.Add(p.GetComponent<AICharacterControl>());
			}
			Character("M" + m + "Civilian", missions[m], m * 50f - 3f, 5f, c => { c.civilin = true; c.male = true; });
		}
		// The activator is a sphere collider at (50, 10) under Mission1.
		Go("M1Activator", missions[1], true, null, 50f, 10f).With<SphereCollider>()
			.Add<EnemyActivater>(e => e.nearObjController = police);
		missionsObject.Add<ActivateMissions>(a =>
		{
			a.missions = missions;
			a.missionsGuide = guides;
			a.MissionEnemy = MissionEnemy;
			a.targetKill = Label("TargetKill", hud);
			a.totalkill = Label("TotalKill", hud);
			// Five inactive mission cars, for missions 0 to 4 only.
			a.Missioncar = Array(m => Go("MissionCar" + m, missions[m], false), 5);
			// From finish[2] onward, each field's mission number is one more than the array index;
			// finish[1] is used as the car door.
			a.mission0FinalPoint = finish[0];
			a.mission1CarDoor = finish[1];
			a.Mission3endPoint = finish[2];
			a.Mission4endPoint = finish[3];
			a.Mission5endPoint = finish[4];
			a.Mission6endPoint = finish[5];
			a.Mission7endPoint = finish[6];
			a.Mission8endPoint = finish[7];
			a.Mission9endPoint = finish[8];
			a.Mission10endPoint = finish[9];
		});
		// These three sit under the crowd root at z = 30 and keep their arrows, since arrow
		// defaults to true.
		var crowd = Go("Crowd", null, true, null, 0f, 30f);
		Character("Girl", crowd, 2f, 30f, c => { c.civilin = true; c.girl = true; });
		Character("Guard", crowd, 4f, 30f, c => c.queengaurd = true);
		Character("Huntsman", crowd, 6f, 30f, c => c.huntman = true);
	}

	/// <summary>The guide points around the city: the pizza delivery, the gym, the club, the
	/// passenger ride, the weapon pickup and the heli pad.</summary>
	class Points
	{
		/// <summary>
		/// Filled in by Build before any Point or Door call; the setups copy these references into
		/// each GuideText.
		/// </summary>
		public GuidController guide;
		public FadeInFadeOut fade;
		public TouchController touch;
		public SoundManger sound;
		public CreateAI createAI;
		public Rigidbody[] cars;
		public GameController controller;

		/// <summary>
		/// The zone's collider is enabled according to on, and the object's active state according
		/// to active. nextPoint starts as an empty array, and the caller's setup runs last so it
		/// can replace any of these defaults.
		/// </summary>
		public GameObject Point(string name, GameObject parent, float x, float z, System.Action<GuideText> setup, bool on = true, bool active = true)
		{
			var go = Zone(name, parent, x, z, null, on, active);
			go.Add<GuideText>(g =>
			{
				g.guidController = guide;
				g.fadeInOut = fade;
				g.particle = Go("Particle", go);
				g.mapIcon = go.Add<bl_MiniMapItem>(i => i.icon = Go("MapIcon", go));
				g.nextPoint = new GameObject[0];
				setup(g);
			});
			return go;
		}

		/// <summary>A door or exit that moves the player to destination and swaps the interior.</summary>
		GameObject Door(string name, GameObject parent, float x, float z, Transform destination, System.Action<GuideText> setup, bool active = true)
		{
			// The destination becomes the single exercisePoint entry, and the shared references
			// are copied in before the caller's setup. Door passes no on argument, so a door's
			// collider is always enabled.
			return Point(name, parent, x, z, g =>
			{
				g.exercisePoint = new[] { destination };
				g.creatAI = createAI;
				g.cars = cars;
				g.gameController = controller;
				g.soundManager = sound;
				g.touchControl = touch;
				setup(g);
			}, active: active);
		}

		/// <summary>
		/// Two chains of points. PizzaShop leads to the inactive Customer. GymDoor leads to the
		/// three exercises and GymExit, then ClubDoor, ClubExit, PassengerPoint, DropPoint,
		/// WeaponPoint and HeliPad. They are built back to front because each nextPoint needs its
		/// target to exist already.
		/// </summary>
		public void Tour()
		{
			var root = Go("GuidePoints");
			var customer = Point("Customer", root, 20f, -20f, g =>
			{
				g.isMoneyRecieve = true;
				g.isFadeScreen = true;
				g.isArrowHide = true;
				g.sentenceList = new[] { "Thanks! Here is your tip." };
			}, active: false);
			Point("PizzaShop", root, 10f, -10f, g =>
			{
				g.isPizzaShop = true;
				g.nextPoint = new[] { customer };
				g.sentenceList = new[] { "Pick up the pizza.", "Take it to the customer." };
			});

			// Both interiors start inactive, far from the street at x = 500 and 600, z = 500.
			var gym = Go("GymInterior", null, false, null, 500f, 500f);
			var club = Go("ClubInterior", null, false, null, 600f, 500f);
			Transform Spot(string n, GameObject p, float x, float z) => Go(n, p, true, null, x, z).transform;

			// Tagged "P_Vehicle" and not kinematic; the second door, seat and handle sit one or
			// two units beside it.
			var car = Body("PlayerCar", null, -20f, -20f, "P_Vehicle");
			car.Add<CarComponents>(c =>
			{
				c.weaponBoxes = Go("WeaponBoxes", car, false);
				c.door2nd = Go("Door2", car, true, null, -18f, -20f).transform;
				c.sitPoint2 = Go("Seat2", car, true, null, -19f, -20f).transform;
				c.handleTrigger2 = Go("Handle2", car, true, null, -18f, -20f).transform;
			});
			var heliPad = Point("HeliPad", root, 0f, -80f, g =>
			{
				g.isHeliLandInstruction = true;
				g.sentenceList = new[] { "Land the helicopter on the pad." };
			});
			var weapons = Point("WeaponPoint", root, -60f, -20f, g =>
			{
				g.isWeaoponPickUpPoint = true;
				g.isFadeScreen = true;
				g.nextPoint = new[] { heliPad };
			});
			var drop = Point("DropPoint", root, -40f, -40f, g =>
			{
				g.isPassengerDrop = true;
				g.isMoneyRecieve = true;
				g.nextPoint = new[] { weapons };
			}, active: false);
			// The passenger's AIPassenger component starts disabled.
			var passenger = Go("Passenger", root, true, null, -22f, -21f).Add<AIPassenger>(a => a.enabled = false);
			var passengerPoint = Point("PassengerPoint", root, -25f, -20f, g =>
			{
				g.isPassengerPoint = true;
				g.aiPassenger = passenger;
				g.nextPoint = new[] { drop };
			});

			// The exit lives inside the club interior, starts inactive, and sends the player to
			// ClubOutside at (40, -5).
			var clubExit = Door("ClubExit", club, 600f, 490f, Spot("ClubOutside", root, 40f, -5f), g =>
			{
				g.isClubePointExit = true;
				g.isMainControl = true;
				g.clubInterior = club;
				g.nextPoint = new[] { passengerPoint };
			}, active: false);
			var clubDoor = Door("ClubDoor", root, 40f, -10f, Spot("ClubInside", club, 600f, 505f), g =>
			{
				g.isClubePoint = true;
				g.clubInterior = club;
				g.nextPoint = new[] { clubExit };
			});
			var gymExit = Door("GymExit", gym, 500f, 490f, Spot("GymOutside", root, 30f, -5f), g =>
			{
				g.isGymDoorExit = true;
				g.GymInterior = gym;
				g.nextPoint = new[] { clubDoor };
			}, active: false);
			// Index i sets exactly one exercise flag: 0 bicep, 1 weight, 2 running. Points sit at
			// x = 495, 500 and 505, z = 510, and each machine spot is 5 further along z.
			var exercises = new[] { ("BicepPoint", "BicepMachine"), ("WeightPoint", "WeightMachine"), ("RunningPoint", "Treadmill") }
				.Select((e, i) => Point(e.Item1, gym, 495f + i * 5f, 510f, g =>
				{
					g.isExercisePoint = true;
					g.isBicep = i == 0;
					g.isWeight = i == 1;
					g.isRunning = i == 2;
					g.exercisePoint = new[] { Spot(e.Item2, gym, 495f + i * 5f, 515f) };
					g.nextPoint = new[] { gymExit };
				}, active: false)).ToList();
			Door("GymDoor", root, 30f, -10f, Spot("GymInside", gym, 500f, 505f), g =>
			{
				g.isGymDoor = true;
				g.GymInterior = gym;
				// Four next points: the three exercises, then the gym exit.
				g.nextPoint = exercises.Append(gymExit).ToArray();
			});
		}
	}

	/// <summary>Pickups, props, the crowd, the enemies' finder, the navmesh walker, the culled
	/// buildings, an explosion, the flying car and the helicopter.</summary>
	static void World()
	{
		// Each pickup or trigger zone is identified only by its tag and position.
		Zone("HealthBag", null, 5f, 0f, "healthBag");
		Zone("MoneyPickup", null, 6f, 0f, "money");
		Zone("GunShopPoint", null, 7f, 0f, "GunShopingPoint");
		Zone("EnemyFist", null, 8f, 0f, "EnemyfightingOrgan");
		Zone("Water", null, 9f, 0f, "water");
		// The lamp and ground are kinematic bodies.
		Body("StreetLamp", null, 10f, 0f, "lightProps", true);
		Body("Ground", null, 0f, -50f, "scene", true);
		// The Animation is added to the door's own object and assigned in the same step.
		Zone("CellDoor", null, 12f, 0f).Add<DoorOpen>(d => d.anim = d.gameObject.AddComponent<Animation>());
		Zone("Checkpoint", null, 14f, 0f).Add<Checkpoint>();
		Go("Smoke", null, true, null, 16f, 0f).Add<DestroyObject>();

		var crowd = Go("CrowdCenter", null, true, null, 0f, 30f);
		// The radius is 15 around (0, 30). Bystander1 is 3 away and Bystander2 about 5.4 away,
		// while Stranger, at (0, 100), is 70 away.
		crowd.Add<NearObjectController>(n => { n.areaCenterPoint = crowd.transform; n.radius = 15f; });
		foreach (var (name, x, z) in new[] { ("Bystander1", 3f, 30f), ("Bystander2", 5f, 32f), ("Stranger", 0f, 100f) })
			Go(name, null, true, null, x, z).With<CapsuleCollider>().Add<AICharacterControl>();

		var finder = Go("EnemyFinder", null, true, null, -60f, 0f);
		// The finder starts disabled, with a radius of 15 around (-60, 0). The Human-tagged thugs
		// stand 5 and 10 away from it.
		finder.Add<EnemyFinder>(f => { f.findObjectType = EnemyFinder.FindObjType.Human; f.radius = 15f; f.detectionPoint = finder.transform; f.enabled = false; });
		Go("Thug", null, true, "Human", -55f, 0f).With<CapsuleCollider>().Add<AICharacterControl>();
		Go("Thug2", null, true, "Human", -50f, 0f).With<CapsuleCollider>().Add<AICharacterControl>();
		Body("TrafficCar", null, -52f, 3f, "Vehicle", true).With<VehicleControl>().Add<AIVehicle>();
		// The bike is marked VehicleStatus.Player, while the traffic car keeps the component's
		// default.
		Body("PlayerBike", null, -70f, 0f, "Vehicle", true).Add<AIVehicle>(v => v.vehicleStatus = VehicleStatus.Player);
		Go("Drone", null, true, null, -57f, 0f).With<SphereCollider>().Add<BulletHitterController>();
		var turret = Go("Turret", null, true, "staticEnemy", -58f, 0f).With<BoxCollider>();
		// The turret's muzzle flash starts with its controller disabled.
		Go("MuzzleFlash", turret).Add<MuzzleDeactivitionController>(m => { m.fireRateTime = 0.05f; m.enabled = false; });

		Zone("NavmeshNPC", null, 0f, 10f).With<NavMeshAgent>().With<Animator>().Add<NavmeshController>();

		// The near building is at x = 20 and the far one at x = 400; CullingObject receives only
		// their shared parent.
		var buildings = Go("Buildings");
		Go("NearBuilding", buildings, true, null, 20f, 0f).With<MeshRenderer>().Add<BoxCollider>();
		Go("FarBuilding", buildings, true, null, 400f, 0f).With<MeshRenderer>().Add<BoxCollider>();
		Go("CullingObject").Add<CullingObject>(c => c.SceneObject = buildings);

		// Crate1 is 2 units from the explosion, and Crate2 about 141 units away.
		Go("Explosion", null, true, null, 200f, 200f).Add<ExplosionForce>();
		Body("Crate1", null, 202f, 200f);
		Body("Crate2", null, 300f, 300f);

		var flyingCar = Body("FlyingCar_1", null, 0f, -45f, null, true);
		flyingCar.Add<StatusInGame>();
		flyingCar.Add<ExplosionOnFlyCollision>();
		flyingCar.Add<ParticilController>(p =>
		{
			// Both flame children start inactive.
			p.fireparticleLeft = Go("FlameLeft", flyingCar, false);
			p.fireparticlRight = Go("FlameRight", flyingCar, false);
		});

		// The heli is a non-kinematic PlayerHeli body. Its rotor is a kinematic child at the same
		// position, and the tower carries the "Building" tag.
		var heli = Body("Heli", null, 0f, -70f, "PlayerHeli");
		Body("Rotor", heli, 0f, -70f, null, true).Add<HeliRotarTrigger>();
		Body("Tower", null, 0f, -60f, "Building", true);
	}
}
