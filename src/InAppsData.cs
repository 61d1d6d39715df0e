using UnityEngine;

namespace Assets.Scripts.Shop.InAppShop { }

/// <summary>
/// Pays a finished rewarded video to the offer that GlobalConstant.watchVideo names: 1 to 4 are the
/// video store's slots, 5 the character and vehicle screens.
/// </summary>
public static class InAppsData
{
	public static bool isWatched;
	const int selectionScreenReward = 100;

	public static void RewardedAdWatched()
	{
		isWatched = true;
		switch (GlobalConstant.watchVideo)
		{
			case 1: WatchVideoStore.Instance.Watch1Success(); break;
			case 2: WatchVideoStore.Instance.Watch2Success(); break;
			case 3: WatchVideoStore.Instance.Watch3Success(); break;
			case 4: WatchVideoStore.Instance.Watch4Success(); break;
			case 5: Data.Instance.SetCoins(Data.Instance.GetCoins() + selectionScreenReward); break;
		}
	}
}
