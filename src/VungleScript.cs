/// <summary>
/// The Vungle placement for rewarded videos, and whether the ad playing is a rewarded one.
/// </summary>
public static class VungleScript
{
	public static string vunglePlacementID = "rewardedVideo";
	public static bool rewardedAd;
}
