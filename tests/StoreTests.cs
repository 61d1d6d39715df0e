using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void BulletPurchaseSpendsCoinsAndSavesAmmo()
	{
		Run("pref coins 300", "load 3", "click GamePlayStore BtnClick btnInGamePannel", "click GamePlayStore itemBtnClick 1");
		Assert.Equal(50, Data.Instance.GetCoins());
		Assert.Equal(90, GlobalConstant.ammoCount);
		Assert.Equal(90, Data.Instance.getAmmo());
		Assert.Equal("90", TextOf("StoreAmmo"));
		Assert.Equal("50", TextOf("StoreMoney"));

		Run("click GamePlayStore itemBtnClick 1");
		Assert.True(Obj("NotEnoughMoney").activeSelf);
		Assert.Equal(50, Data.Instance.GetCoins());
		Assert.Equal(90, GlobalConstant.ammoCount);
	}
}
