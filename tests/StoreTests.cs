/*
 * These tests drive the in-game gun store and the video reward store with scripted commands. Each
 * test starts from saved coin or video prefs, loads scene 3 and clicks buttons by handler name. It
 * then checks coins, ammo, health, panels, labels and time scale. The checks show that purchases
 * spend coins only when the buyer can afford them and the refill is needed, and that closing the
 * panels brings gameplay back.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void BulletPurchaseSpendsCoinsAndSavesAmmo()
	{
		// With 300 coins, bullet item 1 leaves 50, so it costs 250 and adds 90 rounds to the
		// global count, the saved count and the label.
		Run("pref coins 300", "load 3", "click GamePlayStore BtnClick btnInGamePannel", "click GamePlayStore itemBtnClick 1");
		Assert.Equal(50, Data.Instance.GetCoins());
		Assert.Equal(90, GlobalConstant.ammoCount);
		Assert.Equal(90, Data.Instance.getAmmo());
		Assert.Equal("90", TextOf("StoreAmmo"));
		Assert.Equal("50", TextOf("StoreMoney"));

		// With only 50 coins left the second purchase is refused: the not-enough-money panel shows
		// and neither coins nor ammo change.
		Run("click GamePlayStore itemBtnClick 1");
		Assert.True(Obj("NotEnoughMoney").activeSelf);
		Assert.Equal(50, Data.Instance.GetCoins());
		Assert.Equal(90, GlobalConstant.ammoCount);
	}

	[Fact]
	public void StoreOpensPausedAndSellsMissilesAndHealth()
	{
		// Opening the store pauses time at scale 0 and swaps the gameplay controls for the store
		// panel.
		Run("pref coins 2000", "load 3", "click GamePlayStore BtnClick btnInGamePannel");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Obj("GunStore").activeSelf);
		Assert.False(Obj("MainControl").activeSelf);
		Assert.Equal("Bullet 90", TextOf("BulletStrength1"));
		Assert.Equal("700", TextOf("MissilePrice1"));

		Run("click GamePlayStore LuncheritemBtnClick 0");
		Assert.Equal(5, GlobalConstant.luncerAmo);
		Assert.Equal(5, Data.Instance.getLuncherAmmo());
		Assert.Equal("5", TextOf("Missiles"));
		// From 20 health, the half refill lands on 50. Together with the missile buy it takes 2000
		// down to 800, a total of 1200.
		Run("set GlobalConstant.playerHealth 20", "click GamePlayStore HealthitemBtnClick Half");
		Assert.Equal(50f, GlobalConstant.playerHealth);
		Assert.Equal(800, Data.Instance.GetCoins());
		Assert.Equal("800", TextOf("StoreMoney"));
		// The money pickup tops up coins, so the full refill below is paid from whatever the
		// pickup left.
		Run("enter Player MoneyPickup", "set GlobalConstant.playerHealth 10");
		int coins = Data.Instance.GetCoins();
		Run("click GamePlayStore BtnClick btnHealth");
		Assert.Equal(100f, GlobalConstant.playerHealth);
		Assert.Equal(coins - 50, Data.Instance.GetCoins());
		// Two clicks on launcher item 1 leave 20 missiles and the not-enough-money panel showing.
		Run("click GamePlayStore LuncheritemBtnClick 1", "click GamePlayStore LuncheritemBtnClick 1");
		Assert.Equal(20, GlobalConstant.luncerAmo);
		Assert.True(Obj("NotEnoughMoney").activeSelf);
		Run("click GamePlayStore BtnClick btnNotNow", "click GamePlayStore BtnClick btnContinue", "click GamePlayStore BtnClick btnClose");
		Assert.False(Obj("NotEnoughMoney").activeSelf || Obj("PurchaseMessage").activeSelf || Obj("GunStore").activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ARefusedRefillCostsNothing()
	{
		// At 50 health the half refill is turned down with a notice, and the 2000 coins stay
		// untouched.
		Run("pref coins 2000", "load 3", "set GlobalConstant.playerHealth 50", "click GamePlayStore HealthitemBtnClick Half");
		Assert.Equal(2000, Data.Instance.GetCoins());
		Assert.True(Obj("HealthNotice").activeSelf);
		Run("click GamePlayStore BtnClick btnOk");
		Assert.False(Obj("HealthNotice").activeSelf);

		// A full refill needs 50 coins, so at 30 it is refused and health stays at 10.
		Run("pref coins 30", "set GlobalConstant.playerHealth 10", "click GamePlayStore BtnClick btnHealth");
		Assert.Equal(30, Data.Instance.GetCoins());
		Assert.Equal(10f, GlobalConstant.playerHealth);
		Assert.True(Obj("NotEnoughMoney").activeSelf);
	}

	[Fact]
	public void VideoStorePaysAtTheTargetView()
	{
		Run("load 3", "click WatchVideoStore BtnClick BtnWatchVideoPannel");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("3", TextOf("VideoTarget1"));
		// Each view is checked one frame later. After one view the counter reads 1 and no coins
		// are paid.
		Run("click WatchVideoStore BtnClick watc1", "frames 1");
		Assert.Equal("1", TextOf("VideoCount0"));
		Assert.Equal(0, Data.Instance.GetCoins());
		// The second view resets the counter to 0 and credits 50 coins, shown on both money
		// labels.
		Run("click WatchVideoStore BtnClick watc1", "frames 1");
		Assert.Equal("0", TextOf("VideoCount0"));
		Assert.Equal(50, Data.Instance.GetCoins());
		Assert.Equal("50", TextOf("VideoMoney"));
		Assert.Equal("50", TextOf("Money"));

		Run("click WatchVideoStore InAppBuutonClick 2");
		Assert.Contains("Purchase of coins_pack_3 failed", Output);
		// Offline, the second video button shows an error instead of an ad, so only the two
		// earlier ads were shown.
		Run("set Application.internetReachability NotReachable", "click WatchVideoStore BtnClick watc2");
		Assert.True(Obj("VideoError").activeSelf);
		Assert.Equal(2, Count("Ad rewardedVideo showing"));
		// Cancel goes back to the gun store when the video store was opened from it, and to
		// unpaused gameplay when it was opened from the gameplay panel.
		Run("click WatchVideoStore BtnClick btnErrorOk", "click GamePlayStore BtnClick btnWatchVideo", "click WatchVideoStore BtnClick btnCancel");
		Assert.True(Obj("GunStore").activeSelf);
		Assert.False(Obj("MainControl").activeSelf);
		Run("click WatchVideoStore BtnClick BtnWatchVideoPannel", "click WatchVideoStore BtnClick btnCancel");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Obj("MainControl").activeSelf);

		Run("set GlobalConstant.watchVideo 4", "click VideoAdsController ShowRewardedAd", "frames 1");
		Assert.Equal("1", TextOf("VideoCount3"));
	}

	[Fact]
	public void TheViewAfterTheTargetPaysNothing()
	{
		// With two views already saved for video 1, the next view moves the counter to 3 but pays
		// nothing.
		Run("pref video1 2", "load 3", "click WatchVideoStore BtnClick watc1", "frames 1");
		Assert.Equal(0, Data.Instance.GetCoins());
		Assert.Equal("3", TextOf("VideoCount0"));
	}
}
