/*
 * Exercises the player in the city scene through keys, touch buttons, trigger entries and
 * GlobalConstant fields, reading the results from the Animator's bools and the shared globals.
 * Health, stamina, ammo and the shoot-control flag live in GlobalConstant, so a test sets them
 * directly before the input that depends on them. Several steps read the player's state within
 * fractions of a second of a press, which bounds how long each action lasts.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	/// <summary>
	/// Player state is read from the Animator's bools.
	/// </summary>
	static Animator Anim => Get<Animator>("Player");

	[Fact]
	public void HitsPickupsAndTheGunShop()
	{
		// A fist hit during a fight costs 1 of 100 health, plays the hit sound and spawns blood.
		Run("load 3", "set GlobalConstant.isEnemyFight true", "enter Player EnemyFist");
		Assert.Equal(99f, GlobalConstant.playerHealth);
		Assert.Contains("Effects plays once hit", Output);
		Assert.NotNull(Host.Find("Blood"));

		// A health bag fills 90 back to 100 and is removed. Host.Find throws ArgumentException for
		// a name not in the scene, which is how removal is checked.
		Run("set GlobalConstant.playerHealth 90", "enter Player HealthBag", "frames 1");
		Assert.Equal(100f, GlobalConstant.playerHealth);
		Assert.Throws<System.ArgumentException>(() => Obj("HealthBag"));
		Run("enter Player MoneyPickup");
		// Money pickups pay one of 20, 30 or 40 coins, and the label shows the same amount.
		Assert.Contains(Data.Instance.GetCoins(), new[] { 20, 30, 40 });
		Assert.Equal(Data.Instance.GetCoins() + "", TextOf("Money"));
		Assert.Throws<System.ArgumentException>(() => Obj("MoneyPickup"));

		// The gun-shop flag is set on entry and cleared on exit.
		Run("enter Player GunShopPoint", "frames 1");
		Assert.True(GlobalConstant.isOnGunShopingPoint);
		Run("exit Player GunShopPoint");
		Assert.False(GlobalConstant.isOnGunShopingPoint);
		// A hit street lamp is removed between 4.9 and 5.1 seconds later.
		Run("hit Player StreetLamp", "wait 4.9");
		Assert.NotNull(Obj("StreetLamp"));
		Run("wait 0.2");
		Assert.Throws<System.ArgumentException>(() => Obj("StreetLamp"));
	}

	[Fact]
	public void HitsOutsideAFightCostNothingAndAFullHealthBagStays()
	{
		// Without isEnemyFight a hit costs nothing, and at full health the bag is neither used nor
		// removed.
		Run("load 3", "enter Player EnemyFist", "enter Player HealthBag", "frames 1");
		Assert.Equal(100f, GlobalConstant.playerHealth);
		Assert.True(Obj("HealthBag").activeSelf);
	}

	[Fact]
	public void DeathShowsTheGameOverStoryAndReloadsTheCity()
	{
		// At 0 health the player dies, loses control and gets the game-over panel, whose story
		// types in letter by letter.
		Run("load 3", "set GlobalConstant.playerHealth 0", "frames 2");
		int loads = Runtime.loads;
		Assert.True(Anim.GetBool("isDead"));
		Assert.False(Get<ThirdPersonUserControl>("Player").enabled);
		Assert.True(Obj("GameOver").activeSelf);
		Assert.Equal("Y", TextOf("Story"));
		Run("wait 0.25");
		Assert.Equal("Yo", TextOf("Story"));
		Run("wait 2.4");
		Assert.Equal("You are down.", TextOf("Story"));
		// The city reloads after the story, between 2.65 and 4.95 seconds after death. Health is
		// back to 100 and the camera moves again.
		Assert.Equal(loads, Runtime.loads);
		Run("wait 2.3");
		Assert.Equal(loads + 1, Runtime.loads);
		Assert.Contains("Scene Miami (3) loaded", Output);
		Assert.Equal(100f, GlobalConstant.playerHealth);
		Assert.False(Obj("GameOver").activeSelf);
		Vector3 before = Obj("MainCamera").transform.position;
		Run("frames 10");
		Assert.NotEqual(before, Obj("MainCamera").transform.position);
	}

	[Fact]
	public void DeathHappensOnce()
	{
		// Control turned back on after death stays on, so the death steps run only once.
		Run("load 3", "set GlobalConstant.playerHealth 0", "frames 2", "set Player.ThirdPersonUserControl.enabled true", "frames 5");
		Assert.True(Get<ThirdPersonUserControl>("Player").enabled);
	}

	[Fact]
	public void PunchAndKick()
	{
		// One punch plays its sound twice, once before 0.6 seconds and once before 1.25, and ends
		// by 1.45, clearing isAttack.
		Run("load 3", "key X");
		Assert.True(Anim.GetBool("isPunch"));
		Assert.True(GlobalConstant.isAttack);
		Run("wait 0.6");
		Assert.Equal(1, Count("plays once punch"));
		Run("wait 0.65");
		Assert.Equal(2, Count("plays once punch"));
		Run("wait 0.2");
		Assert.False(Anim.GetBool("isPunch"));
		Assert.False(GlobalConstant.isAttack);

		// A kick sets one of two kick bools and clears it within 0.95 seconds.
		Run("key Z");
		Assert.True(Anim.GetBool("isKick") || Anim.GetBool("isKick2"));
		Run("wait 0.95");
		Assert.False(Anim.GetBool("isKick") || Anim.GetBool("isKick2"));

		// A press is acted on at the next physics step, also when frames without one come between.
		Run("set GameControl.GameControl.controlMode touch", "set Time.fixedDeltaTime 0.1", "button punch", "frames 6");
		Assert.True(Anim.GetBool("isPunch"));
	}

	[Fact]
	public void NoSecondPunchBeforeTheFirstIsReleased()
	{
		// A kick one second after a punch is ignored, since the punch lasts longer than that. At
		// 1.5 seconds it is accepted.
		Run("load 3", "key X", "wait 1", "key Z");
		Assert.False(Anim.GetBool("isKick") || Anim.GetBool("isKick2"));
		Run("wait 0.5", "key Z");
		Assert.True(Anim.GetBool("isKick") || Anim.GetBool("isKick2"));
	}

	[Fact]
	public void WalkSprintAndShoot()
	{
		// Thirty frames of forward input move the player past z 0.5.
		Run("load 3", "axis Vertical 1", "frames 30");
		Assert.True(Obj("Player").transform.position.z > 0.5f);
		// Sprinting needs stamina above 0 and raises the move multiplier from 1 to 1.8.
		Run("axis Vertical 0", "set GlobalConstant.playerStamina 5", "key LeftShift");
		Assert.True(Anim.GetBool("isRunFast"));
		Assert.Equal(1.8f, Get<ThirdPersonCharacter>("Player").m_MoveSpeedMultiplier);
		Run("key C");
		Assert.True(Anim.GetBool("Crouch"));
		Run("key K");
		Assert.True(Anim.GetBool("isDance"));

		// B draws the pistol and switches the touch zones: 0 and 8 on, and 1, 2, 5 and 6 off.
		Run("key B");
		Assert.True(Obj("Pistol").activeSelf);
		Assert.False(Obj("Rifle").activeSelf);
		var zones = Get<TouchController>("TouchController").touchZones;
		Assert.True(zones[0].enableGetButton && zones[8].enableGetButton);
		Assert.False(zones[1].enableGetButton || zones[2].enableGetButton || zones[5].enableGetButton || zones[6].enableGetButton);
		// While shooting is held, the muzzle flash shows in only 2 of the next 20 frames.
		Run("key V 40");
		Assert.True(Anim.GetBool("isShooting"));
		Assert.False(Obj("Muzzle").activeSelf);
		int flashes = 0;
		for (int i = 0; i < 20; i++)
		{
			Run("key V");
			if (Obj("Muzzle").activeSelf) flashes++;
		}
		Assert.Equal(2, flashes);
		// T holsters at the next physics step, and zone 5 comes back on.
		Run("set Time.fixedDeltaTime 0.1", "key T", "frames 6");
		Assert.False(Obj("Pistol").activeSelf);
		Assert.True(zones[5].enableGetButton);
	}

	[Fact]
	public void NoSprintAtZeroStamina()
	{
		// At 0 stamina the sprint key does nothing and the multiplier stays at 1.
		Run("load 3", "set GlobalConstant.playerStamina 0", "key LeftShift");
		Assert.False(Anim.GetBool("isRunFast"));
		Assert.Equal(1f, Get<ThirdPersonCharacter>("Player").m_MoveSpeedMultiplier);
	}

	[Fact]
	public void TouchControlsSwitchAndFireOnlyWithAmmo()
	{
		// Switching to shoot control enables touch zone 1. Firing then works only while ammo is
		// above 0, with the rifle or with the pistol.
		Run("pref items 0,1", "load 3", "set GameControl.GameControl.controlMode touch", "button SwichControlShoot", "frames 1");
		Assert.True(GlobalConstant.isShootControlOn);
		Assert.True(Get<TouchController>("TouchController").touchZones[1].enableGetButton);
		Run("button Fire1 5");
		Assert.False(Anim.GetBool("isShooting"));
		Run("set GlobalConstant.ammoCount 10", "button Fire1 5");
		Assert.True(Anim.GetBool("isShooting"));
		// Running out of ammo also clears shootPos, for the rifle and the pistol alike.
		Run("set GlobalConstant.ammoCount 0", "button Fire1 2");
		Assert.False(Anim.GetBool("isShooting") || GlobalConstant.shootPos);
		Run("set GlobalConstant.isPistol true", "set GlobalConstant.ammoCount 10", "button Fire1 2");
		Assert.True(Anim.GetBool("isPistol"));
		Run("set GlobalConstant.ammoCount 0", "button Fire1 2");
		Assert.False(Anim.GetBool("isPistol") || GlobalConstant.shootPos);
		// The switch request picks the gun from CurrrentGun and is cleared once handled.
		Run("set GlobalConstant.CurrrentGun 1", "set GlobalConstant.isSwitchButtonPress true", "frames 1");
		Assert.True(Obj("Rifle").activeSelf && !Obj("Pistol").activeSelf);
		Assert.False(GlobalConstant.isSwitchButtonPress);
		// Back in fight control the rifle is hidden, and GunShow does not bring it back.
		Run("button SwichControlFight", "frames 1");
		Assert.False(GlobalConstant.isShootControlOn);
		Assert.False(Obj("Rifle").activeSelf);

		Run("set GlobalConstant.playerStamina 5", "button Run");
		Assert.True(Anim.GetBool("isRunFast"));
		Run("click Player GunShow");
		Assert.False(Obj("Rifle").activeSelf);
		Run("click Player BagOn", "click Player GunHide");
		Assert.False(Obj("Bag").activeSelf);

		// With a 0.1 second physics step, both switches still take effect within 6 frames.
		Run("set Time.fixedDeltaTime 0.1", "button SwichControlShoot", "frames 6");
		Assert.True(GlobalConstant.isShootControlOn);
		Run("button SwichControlFight", "frames 6");
		Assert.False(GlobalConstant.isShootControlOn);
	}

	[Fact]
	public void EnemiesWakeAndTheCrowdFlees()
	{
		// The player's bike entering M1Activator wakes the mission policemen and shows their first
		// child.
		Run("pref mission 1", "load 3", "enter PlayerBike M1Activator");
		Assert.True(Get<AICharacterControl>("M1Police0").activeEnemy);
		Assert.True(Obj("M1Police0").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Get<AICharacterControl>("M1Police2").activeEnemy);

		// runOnFire is cleared within 0.3 seconds. Bystander1 flees, while Stranger does not.
		Run("set GlobalConstant.runOnFire true", "wait 0.3");
		Assert.False(GlobalConstant.runOnFire);
		Assert.Contains("Bystander1 runs away", Output);
		Assert.DoesNotContain("Stranger runs away", Output);

		var finder = Get<EnemyFinder>("EnemyFinder");
		// The enemy finder picks Thug by default and Turret when set to StaticEnemy.
		Run("set EnemyFinder.EnemyFinder.enabled true", "frames 1");
		Assert.Equal("Thug", finder.SelectedTarget.name);
		Run("set EnemyFinder.EnemyFinder.findObjectType StaticEnemy", "frames 1");
		Assert.Equal("Turret", finder.SelectedTarget.name);

		// A punch reaching NavmeshNPC makes it attack and head for the player's position.
		Run("key X", "enter Fist NavmeshNPC", "frames 20");
		Assert.True(Get<Animator>("NavmeshNPC").GetBool("isAttack"));
		Assert.Equal(Obj("Player").transform.position, Get<UnityEngine.AI.NavMeshAgent>("NavmeshNPC").destination);
	}

	[Fact]
	public void AnAIVehicleWakesNobodyAndTheHeliWakesAll()
	{
		// An AI traffic car leaves the activator armed and the police asleep. The heli then wakes
		// both policemen.
		Run("pref mission 1", "load 3", "enter TrafficCar M1Activator");
		Assert.False(Get<AICharacterControl>("M1Police0").activeEnemy);
		Assert.True(Get<SphereCollider>("M1Activator").enabled);
		Run("enter Heli M1Activator");
		Assert.True(Get<AICharacterControl>("M1Police0").activeEnemy && Get<AICharacterControl>("M1Police2").activeEnemy);
	}
}
