/*
 * Drives the city scene, loaded with "load 3", through the host's commands. Saved prefs choose the
 * character, the mission's start and target, and the ammo. Kills count toward a mission by that
 * mission's own rules, and guide points, the gym, the club, passengers and weapon boxes each
 * freeze and release the player or vehicle around a short sequence. Rigidbody.isKinematic serves
 * as the sign that a body is held still.
 */
using UnityEngine;
using Xunit;

public class CityTests : GameTest
{
	/// <summary>
	/// Skip shows the whole current sentence at once and Continue moves on, so each call gets
	/// through one guide sentence.
	/// </summary>
	static void SkipSentence() => Run("click GuidController skipBtn", "click GuidController ContinueButton");
	static bool Frozen(string name) => Get<Rigidbody>(name).isKinematic;

	[Fact]
	public void TheCityStartsWithTheSavedCharacterMissionAndAmmo()
	{
		// The saved character 2 is expected as child Model2, and mission 3 as spawning at Start3
		// with the arrow aimed at Target3.
		Run("pref selectedPlayer 2", "pref mission 3", "pref ammo 40", "pref launcherAmmo 7", "pref coins 55", "load 3", "frames 30");
		var player = Obj("Player");
		Assert.Equal("Model2", player.transform.GetChild(0).name);
		Assert.Equal(Obj("Start3").transform.position, player.transform.position);
		Vector3 toTarget = (Obj("Target3").transform.position - Obj("Arrow").transform.position).normalized;
		// A dot product above 0.99 between unit vectors keeps the arrow within about 8 degrees of
		// the target, since acos(0.99) is about 8.1 degrees.
		Assert.True(Vector3.Dot(Obj("Arrow").transform.forward, toTarget) > 0.99f);
		Assert.Same(player.transform, Get<FollowTargetCamera>("MainCamera").target);
		// The follow camera sits more than 4 units behind the player along z.
		Assert.True(Obj("MainCamera").transform.position.z < player.transform.position.z - 4f);
		Assert.Equal("55", TextOf("Money"));
		Assert.Equal(40, GlobalConstant.ammoCount);
		Assert.Equal(7, GlobalConstant.luncerAmo);
	}

	[Fact]
	public void AMissionIsWonAndTheNextOneStartsFromNoKills()
	{
		// Mission 1 has a target of 2, and the finish point's collider is enabled only once both
		// policemen are dead.
		Run("pref mission 1", "load 3");
		Assert.True(Obj("Mission1").activeSelf);
		Assert.False(Obj("Mission0").activeSelf);
		Assert.Equal("2", TextOf("TargetKill"));
		Run("set M1Police0.StatusInGame.hp 0", "set M1Police1.StatusInGame.hp 0", "frames 2");
		Assert.Equal("2", TextOf("TotalKill"));
		Assert.True(Get<SphereCollider>("FinishPoint1").enabled);

		// Reaching the finish advances the saved mission from 1 to 2 and freezes the player until
		// the next mission is chosen.
		Run("enter Player FinishPoint1", "frames 1");
		Assert.Equal(2, PlayerPrefs.GetInt("mission"));
		Assert.True(Frozen("Player"));
		Assert.True(Obj("MissionComplete").activeSelf);
		Run("click Missions NextMissionClick");
		Assert.True(Obj("Mission2").activeSelf);
		Assert.Equal(0, GlobalConstant.totalKill);
		Assert.Equal("0", TextOf("TotalKill"));
		Assert.False(Obj("MissionComplete").activeSelf);

		// The guide opens about two seconds after a mission starts. Its objective line shows the
		// saved mission plus one: saved 0 reads "Mission 1" in the guide-point test, and saved 2
		// reads "Mission 3" here.
		Run("wait 2.1");
		SkipSentence();
		SkipSentence();
		Run("click Missions NextMissionGuide", "wait 2.1", "click GuidController skipBtn");
		Assert.Equal("Mission 3: reach the target.", TextOf("Sentence"));
	}

	[Fact]
	public void MissionOneCountsPolicemenAndMissionSixCiviliansToo()
	{
		// Mission 1 ignores a civilian's death and counts a policeman's.
		Run("pref mission 1", "load 3", "set M1Civilian.StatusInGame.hp 0", "frames 2");
		Assert.Equal(0, GlobalConstant.totalKill);
		Run("set M1Police0.StatusInGame.hp 0", "frames 2");
		Assert.Equal(1, GlobalConstant.totalKill);

		// Reloading the city with mission 6 and killing only a civilian is expected to leave the
		// count at 1.
		Run("pref mission 6", "load 3", "set M6Civilian.StatusInGame.hp 0", "frames 2");
		Assert.Equal(1, GlobalConstant.totalKill);
	}

	[Fact]
	public void MissionThreeCountsAKillOnlyWithACarHit()
	{
		// In mission 3 a death counts only while hitWithCar is set, and counting it clears the
		// flag again.
		Run("pref mission 3", "load 3", "set M3Police0.StatusInGame.hp 0", "frames 2");
		Assert.Equal(0, GlobalConstant.totalKill);
		Run("set GlobalConstant.hitWithCar true", "set M3Civilian.StatusInGame.hp 0", "frames 2");
		Assert.Equal(1, GlobalConstant.totalKill);
		Assert.False(GlobalConstant.hitWithCar);
	}

	[Fact]
	public void ADeathCountsOnceAndNeverPastTheTarget()
	{
		// Thirty frames after one death the count is still 1, so each death counts once. Three
		// more deaths then stop at 2, the target here: 1 + 3 would be 4, but the count is capped.
		Run("pref mission 8", "load 3", "set M8Police0.StatusInGame.hp 0", "frames 30");
		Assert.Equal(1, GlobalConstant.totalKill);
		Run("set M8Police1.StatusInGame.hp 0", "set M8Police2.StatusInGame.hp 0", "set M8Civilian.StatusInGame.hp 0", "frames 2");
		Assert.Equal(2, GlobalConstant.totalKill);
	}

	[Fact]
	public void GuidePointsSpeakPayAndFireOnce()
	{
		// The first guide sentence is not shown at 1.9 seconds but is 12 frames later, and it is
		// still typing letter by letter.
		Run("load 3", "wait 1.9");
		Assert.False(Obj("GuidePanel").activeSelf);
		Run("frames 12");
		Assert.StartsWith("Missi", TextOf("Sentence"));
		Assert.NotEqual("Mission 1: reach the target.", TextOf("Sentence"));
		Run("click GuidController skipBtn");
		Assert.Equal("Mission 1: reach the target.", TextOf("Sentence"));
		Assert.True(Obj("BtnContinue").activeSelf);
		Run("click GuidController ContinueButton", "click GuidController ContinueButton");
		Assert.False(Obj("GuidePanel").activeSelf);

		// The heli is frozen on the pad until its guide sentence is passed.
		Run("enter Heli HeliPad");
		Assert.True(Frozen("Heli"));
		SkipSentence();
		Assert.False(Frozen("Heli"));

		// The pizza shop hides its minimap icon and the main controls, shows the bag and the
		// customer, and points the arrow at the customer, over two guide sentences.
		Run("enter Player PizzaShop", "frames 3");
		Assert.False(Get<bl_MiniMapItem>("PizzaShop").icon.activeSelf);
		Assert.True(Frozen("Player"));
		Assert.False(Obj("MainControl").activeSelf);
		Assert.True(Obj("Bag").activeSelf);
		Assert.True(Obj("Customer").activeSelf);
		Assert.Same(Obj("Customer").transform, Get<ArrowManager>("Player").target);
		SkipSentence();
		SkipSentence();
		Assert.True(Obj("MainControl").activeSelf);
		Assert.False(Frozen("Player"));
		// The host's output for a second entry contains "no contact", so the shop point no longer
		// reacts.
		Assert.Contains("no contact", RunAndRead("enter Player PizzaShop"));

		// The delivery pays 200 to an empty save and leaves the white screen fully opaque until
		// Exit closes the guide.
		Run("enter Player Customer");
		Assert.Equal(200, Data.Instance.GetCoins());
		Assert.Equal("200", TextOf("Money"));
		Assert.Equal(1f, Get<UnityEngine.UI.Image>("WhiteScreen").canvasRenderer.GetAlpha());
		Run("click GuidController ExitButton");
		Assert.False(Obj("GuidePanel").activeSelf);
	}

	/// <summary>
	/// Keeps only the output this one command wrote, by cutting the captured text at its length
	/// from before the call.
	/// </summary>
	string RunAndRead(string command)
	{
		int before = Output.Length;
		Run(command);
		return Output.Substring(before);
	}

	[Fact]
	public void GymAndClubMoveThePlayerInsideAndOut()
	{
		// The move inside happens between 1.9 and 2.1 seconds after the door. It also stops the AI
		// spawner and freezes parked cars.
		Run("load 3", "enter Player GymDoor", "wait 1.9");
		Assert.False(Obj("GymInterior").activeSelf);
		Run("wait 0.2");
		Assert.Equal(Obj("GymInside").transform.position, Obj("Player").transform.position);
		Assert.True(Obj("GymInterior").activeSelf);
		Assert.False(Get<CreateAI>("AIControl").enabled);
		Assert.True(Frozen("Car0"));

		Run("enter Player BicepPoint", "wait 2.1");
		Assert.Equal(Obj("BicepMachine").transform.position, Obj("Player").transform.position);
		Assert.True(Get<Animator>("Player").GetBool("exbicep"));
		// L leaves the bicep exercise and hides the dumbbell.
		Run("key L");
		Assert.False(Get<Animator>("Player").GetBool("exbicep"));
		Assert.False(Obj("Dumbbell").activeSelf);

		// Leaving the gym undoes each change made on entry and points the arrow at the club door
		// next.
		Run("enter Player GymExit", "wait 2.1");
		Assert.Equal(Obj("GymOutside").transform.position, Obj("Player").transform.position);
		Assert.True(Get<CreateAI>("AIControl").enabled);
		Assert.False(Frozen("Car0"));
		Assert.Same(Obj("ClubDoor").transform, Get<ArrowManager>("Player").target);

		// The club switches the music and disables touch zone 5 while the player is inside.
		// Leaving brings both back.
		Run("enter Player ClubDoor", "wait 2.1");
		Assert.Contains("Music plays club music", Output);
		Assert.True(Obj("ClubInterior").activeSelf);
		Assert.False(Get<TouchController>("TouchController").touchZones[5].enableGetButton);
		Run("enter Player ClubExit", "wait 2.1");
		Assert.Contains("Music plays city music", Output);
		Assert.False(Obj("ClubInterior").activeSelf);
		Assert.True(Get<TouchController>("TouchController").touchZones[5].enableGetButton);
	}

	[Fact]
	public void APassengerRidesAndWeaponsArePickedUp()
	{
		// The passenger point ignores the player on foot and reacts only to the player's car.
		Run("load 3", "enter Player PassengerPoint");
		Assert.False(Frozen("Player"));
		Assert.False(Obj("GuidePanel").activeSelf);
		Run("enter PlayerCar PassengerPoint");
		Assert.True(Frozen("PlayerCar"));
		Assert.True(GlobalConstant.passengerInCar);
		Assert.True(Get<AIPassenger>("Passenger").enabled);
		Assert.True(Obj("DropPoint").activeSelf);
		// After 3 seconds the passenger sits on Seat2 and the car is released.
		Run("wait 3");
		Assert.Same(Obj("Seat2").transform, Obj("Passenger").transform.parent);
		Assert.False(Frozen("PlayerCar"));

		// The drop point unparents the passenger and pays 200 in the same frame.
		Run("enter PlayerCar DropPoint", "frames 1");
		Assert.False(GlobalConstant.passengerInCar);
		Assert.Null(Obj("Passenger").transform.parent);
		Assert.False(Frozen("PlayerCar"));
		Assert.Equal(200, Data.Instance.GetCoins());

		// The weapon point shows the boxes and holds the car for about two seconds.
		Run("enter PlayerCar WeaponPoint");
		Assert.True(Obj("WeaponBoxes").activeSelf);
		Assert.True(Frozen("PlayerCar"));
		Run("wait 2.1");
		Assert.False(Frozen("PlayerCar"));
	}
}
