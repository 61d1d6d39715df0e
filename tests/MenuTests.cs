/*
 * Runs the menu scene, "load 0", through its button handlers and checks the saved data and the UI
 * that result. The main menu leads to character selection, then the vehicle, mode and mission
 * choices, each of which either opens the next panel or loads LoadingScene. The last two tests
 * cover the store. BillingStore.paysForTests decides whether a purchase fails or grants its
 * products.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuButtons()
	{
		// With coins already saved, Play asks before wiping the save: No keeps it, and Yes resets
		// coins to 0 and points the menu camera at the first character.
		Run("pref coins 300", "load 0", "click MainMenu BtnClick btnPlay");
		Assert.Contains("Music plays menu music", Output);
		Assert.True(Obj("LostDataPanel").activeInHierarchy);
		Run("click MainMenu BtnClick btnNo");
		Assert.False(Obj("LostDataPanel").activeSelf);
		Run("click MainMenu BtnClick btnPlay", "click MainMenu BtnClick btnYes");
		Assert.Equal(0, Data.Instance.GetCoins());
		Assert.Equal("0", TextOf("TotalCoins"));
		Assert.Same(Obj("CamPoint0").transform, Get<MainMenuCamera>("MenuCamera").target);

		// MidQuality is expected to set quality level 1, and the sound slider is expected to drive
		// AudioListener.volume directly.
		Run("click MainMenu BtnClick btnSetting", "click MainMenu BtnClick MidQuality", "set SoundBar.Slider.value 0.25", "frames 1",
			"click MainMenu BtnClick btnRateUs", "click MainMenu QuitPanelClick", "click MainMenu QuitPanelClickYes");
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, Output);
		// The click sound is counted over every button pressed in this test, so a button that
		// gains or loses its sound changes the expected 7.
		Assert.Equal(7, Count("Effects plays once click"));
		Assert.True(Runtime.quitRequested);
	}

	[Fact]
	public void PlayPreviousKeepsTheSave()
	{
		// PlayPrevious skips the wipe, so the 300 saved coins still show.
		Run("pref coins 300", "load 0", "click MainMenu BtnClick PlayPrevious");
		Assert.True(Obj("CharacterSelection").activeInHierarchy);
		Assert.Equal("300", TextOf("TotalCoins"));
	}

	[Fact]
	public void CharacterShopBuysAndSelects()
	{
		// The previous button is hidden on the first character. After next and 30 frames the
		// camera has moved to x past 1.
		Run("pref coins 600", "load 0", "click MainMenu BtnClick PlayPrevious");
		Assert.False(Obj("BtnPrevious").activeSelf);
		Run("click CharacterSelection nextButton", "frames 30");
		Assert.True(Obj("BtnPrevious").activeSelf);
		Assert.True(Obj("BuyButton1").activeInHierarchy);
		Assert.Equal("500", TextOf("Price1"));
		Assert.True(Obj("MenuCamera").transform.position.x > 1f);

		// Character 1 costs 500, so 600 leaves 100 and unlocks its select button.
		Run("click CharacterSelection Buy 1");
		Assert.Equal(100, Data.Instance.GetCoins());
		Assert.False(Obj("CharLock1").activeSelf);
		Assert.True(Obj("SelectButton1").activeSelf);
		Run("click CharacterSelection SelectPlayer 1");
		Assert.Equal("Selected", Obj("SelectButton1").GetComponentsInChildren<Text>()[0].text);
		// Passing true includes inactive children, so the label of the other select button is read
		// even when its objects are hidden.
		Assert.Equal("Select", Obj("SelectButton0").GetComponentsInChildren<Text>(true)[0].text);
		Assert.Equal(1, Data.Instance.GetPlayer());
		Assert.Equal(1, PlayerPrefs.GetInt("Player"));

		// After a reload the bought character stays unlocked.
		Run("load 0", "click MainMenu BtnClick PlayPrevious");
		Assert.False(Obj("CharLock1").activeSelf);
		// However the index gets there, the walk ends on character 2, the last one, so the next
		// button hides.
		Run("click CharacterSelection CharacterBtn 2", "click CharacterSelection nextButton", "click CharacterSelection nextButton");
		Assert.Same(Obj("CamPoint2").transform, Get<MainMenuCamera>("MenuCamera").target);
		Assert.False(Obj("BtnNext").activeSelf);
		Run("click CharacterSelection SelectBtn");
		Assert.Equal("LoadingScene", Runtime.loadedName);
	}

	[Fact]
	public void ACharacterAtExactlyItsPriceIsRefusedWhileACarIsBought()
	{
		// 500 coins against a 500 price is refused, so buying a character needs more than its
		// price.
		Run("pref coins 500", "load 0", "click MainMenu BtnClick PlayPrevious", "click CharacterSelection Buy 1");
		Assert.True(Obj("ErrorPanel").activeSelf);
		Assert.Equal(500, Data.Instance.GetCoins());
		// Car 1 at 800 coins leaves 0, so a car is bought with exactly its price and is added
		// after car 0, which starts owned.
		Run("click CharacterSelection CancelBtn", "pref coins 800", "click BtnVehicles Click", "frames 1",
			"click VehicleSelection VehicleBtn 1", "click VehicleSelection Buy");
		Assert.Equal(0, Data.Instance.GetCoins());
		Assert.Equal(new[] { 0, 1 }, Data.Instance.GetPurchaseCarList());
	}

	[Fact]
	public void VehicleShopShowsOneModelAndSelects()
	{
		// Choosing vehicle 2 hides the others and moves it to ActivePos. At 1500 and not owned, it
		// offers Buy.
		Run("load 0", "click MainMenu BtnClick PlayPrevious", "click BtnVehicles Click", "click VehicleSelection VehicleBtn 2");
		Assert.False(Obj("Vehicle0").activeSelf);
		Assert.True(Obj("Vehicle2").activeSelf);
		Assert.Equal(Obj("ActivePos").transform.position, Obj("Vehicle2").transform.position);
		Assert.True(Obj("VehicleBuy").activeSelf);
		Assert.Equal("1500", TextOf("VehiclePrice"));
		// Owned car 0 offers Select instead. Selecting stores its index and opens mode selection.
		Run("click VehicleSelection VehicleBtn 0");
		Assert.True(Obj("VehicleSelect").activeSelf);
		Assert.False(Obj("VehicleBuy").activeSelf);
		Run("click VehicleSelection SelectBtn");
		Assert.True(Obj("ModeSelection").activeSelf);
		Assert.Equal(0, GlobalConstant.selectCarIndex);
		// Back from mode selection and then from vehicles returns to the character panel and
		// camera.
		Run("click ModeSelection BtnClick btnBack", "click VehicleSelection BtnBack");
		Assert.True(Obj("CharacterSelection").activeSelf);
		Assert.True(Obj("CharacterCamera").activeSelf);
	}

	[Fact]
	public void UnlockAllCarsButtonHidesWhenEveryCarIsOwned()
	{
		// With all three cars saved as owned, the unlock-all button is hidden.
		Run("pref cars 0,1,2", "load 0", "click MainMenu BtnClick PlayPrevious", "click BtnVehicles Click");
		Assert.False(Obj("BtnUnlockAllCars").activeSelf);
	}

	[Fact]
	public void RewardedVideoPaysAfterTheAdFinishes()
	{
		// The reward of 100 arrives one frame after the ad is started.
		Run("load 0", "click MainMenu BtnClick PlayPrevious", "click CharacterSelection BtnWatchVideo", "frames 1");
		Assert.Equal(100, Data.Instance.GetCoins());
		Assert.Equal("100", TextOf("TotalCoins"));
	}

	[Fact]
	public void ModeSelectionSetsOneFlag()
	{
		// Each mode button sets its own flag and clears the other two. Challange opens mission
		// selection, and ShootingMode loads LoadingScene.
		Run("load 0", "click MainMenu BtnClick PlayPrevious", "click BtnVehicles Click", "click VehicleSelection SelectBtn", "click ModeSelection ModeBtnClick Challange");
		Assert.True(GlobalConstant.isChallangesMode && !GlobalConstant.isDrivingMode && !GlobalConstant.isShootingMode);
		Assert.True(Obj("MissionSelection").activeSelf);
		Run("click MissionSelection BtnBack", "click ModeSelection BtnClick btnBack");
		Assert.True(Obj("VehicleSelection").activeSelf);
		Run("click VehicleSelection SelectBtn", "click ModeSelection ModeBtnClick ShootingMode");
		Assert.True(GlobalConstant.isShootingMode && !GlobalConstant.isDrivingMode && !GlobalConstant.isChallangesMode);
		Assert.Equal("LoadingScene", Runtime.loadedName);
	}

	[Fact]
	public void MissionSelectionShowsTheSavedUnlocks()
	{
		// Saved missions 0 and 2 make level 2 clickable, keep level 1 locked, and show its lock.
		Run("pref missions 0,2", "load 0", "click MainMenu BtnClick PlayPrevious", "click BtnVehicles Click", "click VehicleSelection SelectBtn", "click ModeSelection ModeBtnClick Challange");
		Assert.True(Get<Button>("Level2").interactable);
		Assert.False(Get<Button>("Level1").interactable);
		Assert.True(Obj("MissionLock1").activeSelf);
		// Starting mission 2 sets a target of 2 kills.
		Run("click MissionSelection levelBtnClick 2", "click MissionSelection btnStart");
		Assert.Equal(2, GlobalConstant.targetKill);
		Assert.Equal("LoadingScene", Runtime.loadedName);
	}

	[Fact]
	public void ALockedMissionShowsTheLockAndNoStartButton()
	{
		// A locked mission still shows its objective but swaps Start for the locked notice and the
		// unlock offer.
		Run("load 0", "click MainMenu BtnClick PlayPrevious", "click BtnVehicles Click", "click VehicleSelection SelectBtn", "click ModeSelection ModeBtnClick Challange", "frames 1",
			"click MissionSelection levelBtnClick 3");
		Assert.Equal("Case#4\n Destroy a gangster cargo airplane", TextOf("Objective"));
		Assert.False(Obj("BtnStart").activeSelf);
		Assert.True(Obj("MissionLocked").activeSelf);
		Assert.True(Obj("BtnUnlockMissions").activeSelf);
	}

	[Fact]
	public void LoadingSceneAndIntroLoadTheCity()
	{
		// LoadingScene stays up between 0.4 and 0.6 seconds, then loads scene 3.
		Run("load LoadingScene", "wait 0.4");
		Assert.Equal("LoadingScene", Runtime.loadedName);
		Run("wait 0.2");
		Assert.Equal(3, Runtime.loadedIndex);

		// The intro timeline starts paused. Its loader shows a bar at 0.01 and reaches scene 3
		// within 80 frames, saving firstRun as 1.
		Run("load Intro");
		Assert.True(Get<PlayableDirector>("Timeline").paused);
		Run("click LevelLoader LoadScene");
		Assert.True(Obj("IntroLoadingPanel").activeSelf);
		Assert.False(Obj("BtnSkip").activeSelf);
		Assert.Equal(0.01f, Get<Image>("IntroLoadingBar").fillAmount, 3);
		Run("frames 80");
		Assert.Equal(3, Runtime.loadedIndex);
		Assert.Equal(1, PlayerPrefs.GetInt("firstRun"));
	}

	[Fact]
	public void AnUnpaidPurchaseGrantsNothing()
	{
		// Without payment each button reports a failure, and every list keeps only its first free
		// entry.
		Run("load 0", "click MainMenu BtnClick BtnUnlockAll", "click MainMenu BtnClick RemoveAds", "click MainMenu BtnClick PlayPrevious", "click BtnVehicles Click", "click VehicleSelection UnlockAllCarBtn");
		Assert.Contains("Purchase of unlock_everything failed", Output);
		Assert.Equal(new[] { 0 }, Data.Instance.GetPurchaseCarList());
		Assert.Equal(new[] { 0 }, Data.Instance.GetPurchasedPlayer());
		Assert.Equal(new[] { 0 }, Data.Instance.GetUnlockMissionList());
	}

	[Fact]
	public void PaidPurchasesGrantTheirProducts()
	{
		// With payment each product grants its items and hides its own button. Unlock-all adds all
		// three characters and ten missions and enables every level button.
		BillingStore.paysForTests = true;
		Run("load 0", "click MainMenu BtnClick PlayPrevious", "click BtnVehicles Click", "click VehicleSelection UnlockAllCarBtn");
		Assert.Equal(new[] { 0, 1, 2 }, Data.Instance.GetPurchaseCarList());
		Assert.False(Obj("BtnUnlockAllCars").activeSelf);
		Run("click VehicleSelection SelectBtn", "click ModeSelection ModeBtnClick Challange", "click MissionSelection InAppUnlockAllMissionBtn");
		Assert.Equal(10, Data.Instance.GetUnlockMissionList().Length);
		Assert.False(Obj("BtnUnlockMissions").activeSelf);
		Run("click MainMenu BtnClick BtnUnlockAll");
		Assert.Equal(new[] { 0, 1, 2 }, Data.Instance.GetPurchasedPlayer());
		Assert.Equal(Enumerable.Range(0, 10), Data.Instance.GetUnlockMissionList());
		Assert.All(Get<LevelSelectionController>("MissionSelection").levelButtons, b => Assert.True(b.interactable));

		// In-app product 1 in the city store pays 1000 coins to an empty save.
		Run("load 3", "click WatchVideoStore InAppBuutonClick 1");
		Assert.Equal(1000, Data.Instance.GetCoins());
	}
}
