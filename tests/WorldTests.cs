/*
 * These tests load scenes and step time or frames to check world behaviour. They cover drifting
 * clouds, explosions and crash damage, flight flames, trigger zones, screen fades, culling, the
 * follow camera, the intro cutscene timing and sprite scaling. Object lookups go through the test
 * base, and a missing object makes the lookup throw ArgumentException.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
	/// <summary>
	/// Destroyed clouds stay in older arrays but compare equal to null through Unity's overloaded
	/// equality.
	/// </summary>
	static GameObject[] Clouds() => Runtime.SceneObjects.Where(g => g.name.StartsWith("Cloud")).ToArray();

	[Fact]
	public void SixCloudsDriftAndAreReplaced()
	{
		Run("load 0");
		var first = Clouds();
		Assert.Equal(6, first.Length);
		// All six clouds spawn at the right edge, with x between 14.9 and 15.
		Assert.All(first, c => Assert.InRange(c.transform.position.x, 14.9f, 15f));
		Run("wait 30");
		Assert.Equal(6, Clouds().Length);
		// After 30 seconds some first-wave clouds are destroyed, yet the count is back to six and
		// every cloud is still between -15.1 and 15.
		Assert.Contains(first, c => c == null);
		Assert.All(Clouds(), c => Assert.InRange(c.transform.position.x, -15.1f, 15f));
	}

	[Fact]
	public void ExplosionsCrashesFlamesAndRotors()
	{
		Run("load 3");
		Assert.True(Get<Rigidbody>("Crate1").velocity.x > 0f);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("Crate2").velocity);
		Run("wait 3.1");
		// The explosion object is gone within 3.1 seconds.
		Assert.Throws<System.ArgumentException>(() => Obj("Explosion"));

		// A ground hit does no damage while flight control is off, or while the collision
		// explosion component is disabled. With both on, hp drops from 100 to -1.
		Run("hit FlyingCar_1 Ground");
		Assert.Equal(100f, Get<StatusInGame>("FlyingCar_1").hp);
		Run("set GameControl.FlyinControlOn true", "set FlyingCar_1.ExplosionOnFlyCollision.enabled false", "hit FlyingCar_1 Ground");
		Assert.Equal(100f, Get<StatusInGame>("FlyingCar_1").hp);
		Run("set FlyingCar_1.ExplosionOnFlyCollision.enabled true", "hit FlyingCar_1 Ground");
		Assert.Equal(-1f, Get<StatusInGame>("FlyingCar_1").hp);

		// The flames come on between 1.9 and 2.1 seconds later and go off one frame after flight
		// control is switched off.
		Run("wait 1.9");
		Assert.False(Obj("FlameLeft").activeSelf);
		Run("wait 0.2");
		Assert.True(Obj("FlameLeft").activeSelf && Obj("FlameRight").activeSelf);
		Run("set GameControl.FlyinControlOn false", "frames 1");
		Assert.False(Obj("FlameLeft").activeSelf);
		// A brief flight burst followed by 2.1 seconds on the ground does not bring the flames
		// back.
		Run("set GameControl.FlyinControlOn true", "frames 1", "set GameControl.FlyinControlOn false", "wait 2.1");
		Assert.False(Obj("FlameLeft").activeSelf);

		// A rotor hitting the tower is detached from its parent and handed to physics.
		Run("hit Rotor Tower");
		Assert.Null(Obj("Rotor").transform.parent);
		Assert.False(Get<Rigidbody>("Rotor").isKinematic);
	}

	[Fact]
	public void SmallEffectsInTheCity()
	{
		// The checkpoint is checked only through the logged "Activate" line. Walking on water
		// holds only while the player is inside the water trigger.
		Run("load 3", "enter Player CellDoor", "enter Player Checkpoint", "enter Player Water");
		Assert.Contains("CellDoor animation plays door_cell_open", Output);
		Assert.Contains("Activate", Output);
		Assert.True(GlobalConstant.isWalkOnWater);
		Run("exit Player Water");
		Assert.False(GlobalConstant.isWalkOnWater);

		// The gym door snaps the white screen to full alpha and hides the controls. Both are
		// restored after the 2-second fade.
		Run("enter Player GymDoor");
		Assert.Equal(1f, Get<Image>("WhiteScreen").canvasRenderer.GetAlpha());
		Assert.False(Obj("MainControl").activeSelf);
		Run("wait 2.1");
		Assert.Equal(0f, Get<Image>("WhiteScreen").canvasRenderer.GetAlpha());
		Assert.True(Obj("MainControl").activeSelf);

		var muzzle = Obj("MuzzleFlash");
		// The muzzle flash is still visible after 2 frames and hidden after 4.
		Run("set MuzzleFlash.MuzzleDeactivitionController.enabled true", "frames 2");
		Assert.True(muzzle.activeSelf);
		Run("frames 2");
		Assert.False(muzzle.activeSelf);

		// The smoke still exists 2.8 seconds later and is destroyed within the next 0.2 seconds.
		Run("wait 2.8");
		Assert.NotNull(Obj("Smoke"));
		Run("wait 0.2");
		Assert.Throws<System.ArgumentException>(() => Obj("Smoke"));
	}

	[Fact]
	public void TheNavmeshWalkerGoesOnToNewPoints()
	{
		Run("load 3", "wait 4");
		Vector3 first = Obj("NavmeshNPC").transform.position;
		Run("wait 4");
		// Between 4 and 8 seconds after load the walker has moved on, so it did not stop at its
		// first point.
		Assert.NotEqual(first, Obj("NavmeshNPC").transform.position);
	}

	[Fact]
	public void TheCullingObjectTurnsOnlyNearRenderersBackOn()
	{
		// At 2.9 seconds the far building still renders. By 3.1 seconds the culling pass has
		// turned it off and left the near one on.
		Run("load 3", "wait 2.9");
		Assert.True(Get<MeshRenderer>("FarBuilding").enabled);
		Run("wait 0.2");
		Assert.False(Get<MeshRenderer>("FarBuilding").enabled);
		Assert.True(Get<MeshRenderer>("NearBuilding").enabled);
	}

	[Fact]
	public void TheFollowCameraTrailsTheTargetUntilGameOver()
	{
		Run("load 3", "set GlobalConstant.isPowerShifting true", "set GlobalConstant.isHeliBoostOn true", "frames 30");
		var camera = Obj("MainCamera").transform;
		Assert.True(Get<UnityStandardAssets.ImageEffects.MotionBlur>("MainCamera").enabled);
		// Under heli boost the camera holds z at -5 to two decimals, stays above y 0.5, and motion
		// blur is enabled.
		Assert.Equal(-5f, camera.position.z, 2);
		Assert.True(camera.position.y > 0.5f);
		Run("set GlobalConstant.isHeliBoostOn false", "frames 1", "set Player.ThirdPersonCharacter.m_MoveSpeedMultiplier 5", "axis Horizontal 1", "frames 60");
		Assert.False(Get<UnityStandardAssets.ImageEffects.MotionBlur>("MainCamera").enabled);
		// After the player runs right at five times speed, the camera x matches the player's to
		// the nearest unit.
		Assert.Equal(Obj("Player").transform.position.x, camera.position.x, 0);

		// Once the game is over the camera stops moving, even across 10 more frames.
		Run("set GlobalConstant.isGameOver true", "frames 1");
		Vector3 stopped = camera.position;
		Run("frames 10");
		Assert.Equal(stopped, camera.position);
	}

	[Fact]
	public void IntroCutsceneAndItsSmallComponents()
	{
		// The waits add up to 2.05, 6.15, 11.15 and 13.15 seconds for camera 1, camera 3, the
		// cutscene end and the menu.
		Run("load Intro", "wait 2.05");
		Assert.True(Obj("CutCam1").activeSelf);
		Assert.False(Obj("CutCam2").activeSelf);
		Run("wait 4.1");
		Assert.True(Obj("CutCam3").activeSelf);
		Run("wait 5");
		Assert.False(Obj("CutCam1").activeSelf || Obj("CutCam3").activeSelf);
		Assert.False(Obj("IntroMenu").activeSelf);
		Run("wait 2");
		Assert.True(Obj("IntroMenu").activeSelf);

		Assert.Equal(4f, Obj("Walker").transform.position.x, 1);
		Vector3 toWalker = (Obj("Walker").transform.position - Obj("Head").transform.position).normalized;
		// A dot product above 0.99 means the head faces the walker to within about 8 degrees.
		Assert.True(Vector3.Dot(Obj("Head").transform.forward, toWalker) > 0.99f);
		Assert.True(Vector3.Distance(Obj("FollowCam").transform.position, new Vector3(4f, 3f, -3f)) < 0.5f);

		Run("click Toggler ToggleActive");
		Assert.False(Obj("Toggler").activeSelf);
		Run("key Escape");
		Assert.True(Runtime.quitRequested);
	}

	[Fact]
	public void ApplicationManagerQuits()
	{
		Run("load Intro", "click QuitButton Quit");
		Assert.True(Runtime.quitRequested);
	}

	[Fact]
	public void SpritesFitTheScreen()
	{
		Run("load LoadingScene");
		// The background x scale is 10/1080 × 1920 / 4, about 4.44, and the banner uses /2, about
		// 8.89. The sidebar and logo keep their fixed scales.
		Assert.Equal(new Vector3(10f / 1080f * 1920f / 4f, 5f, 1f), Obj("Background").transform.localScale);
		Assert.Equal(new Vector3(10f / 1080f * 1920f / 2f, 1f, 1f), Obj("Banner").transform.localScale);
		Assert.Equal(new Vector3(1f, 5f, 1f), Obj("Sidebar").transform.localScale);
		Assert.Equal(new Vector3(2f, 2f, 2f), Obj("Logo").transform.localScale);
	}
}
