/*
 * No state is held here: every getter reads PlayerPrefs and every setter writes it at once, so the
 * shared Instance can be used from any script. List keys go through GetList and SetList; every
 * other key holds one int, float or flag.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The save, kept in PlayerPrefs. Lists are stored as comma-separated numbers; a new save owns
/// number 0 of each list and has mission 0 unlocked.
/// </summary>
public class Data
{
	public static readonly Data Instance = new Data();

	int[] GetList(string key)
	{
		// With no stored key, the default "0" gives [0], and a stored "0,3" gives [0,3]. An empty
		// array saved by SetList is stored as an empty string; its one empty piece is dropped by
		// the filter, giving []. A piece that is not a number makes int.Parse throw.
		return PlayerPrefs.GetString(key, "0").Split(',').Where(s => s != "").Select(int.Parse).ToArray();
	}

	void SetList(string key, int[] list)
	{
		// Writes the numbers as given, so [0, 2, 5] becomes "0,2,5"; order and duplicates are
		// kept, not sorted or merged.
		PlayerPrefs.SetString(key, string.Join(",", list));
	}

	public int GetCoins() { return PlayerPrefs.GetInt("coins"); }
	public void SetCoins(int coins) { PlayerPrefs.SetInt("coins", coins); }
	public int GetPlayer() { return PlayerPrefs.GetInt("selectedPlayer"); }
	public void SetPlayer(int player) { PlayerPrefs.SetInt("selectedPlayer", player); }
	public int[] GetPurchasedPlayer() { return GetList("players"); }
	public void SetPurchasedPlayer(int[] list) { SetList("players", list); }
	public int[] GetPurchaseCarList() { return GetList("cars"); }
	public void SetPurchasedCarList(int[] list) { SetList("cars", list); }
	public int[] GetPurchaseItemList() { return GetList("items"); }
	public int[] GetUnlockMissionList() { return GetList("missions"); }
	public void SetUnlockMissionList(int[] list) { SetList("missions", list); }
	public int getAmmo() { return PlayerPrefs.GetInt("ammo"); }
	public void SetAmmo(int ammo) { PlayerPrefs.SetInt("ammo", ammo); }
	public int getLuncherAmmo() { return PlayerPrefs.GetInt("launcherAmmo"); }
	public void SetLuncherAmmo(int ammo) { PlayerPrefs.SetInt("launcherAmmo", ammo); }
	public float GetAchievementProgressData(string name) { return PlayerPrefs.GetFloat("achievement " + name); }
	public void SetAchievementProgressData(string name, float progress) { PlayerPrefs.SetFloat("achievement " + name, progress); }
	/// <summary>
	/// Only a stored 1 counts as claimed; an unset key reads 0, so false. The key is used as given,
	/// unlike the progress keys, which get the "achievement " prefix.
	/// </summary>
	public bool GetAchievemenClaim(string key) { return PlayerPrefs.GetInt(key) == 1; }
	public void SetAchievemenClaim(string key, bool claimed) { PlayerPrefs.SetInt(key, claimed ? 1 : 0); }
	public int GetCalimAchivement() { return PlayerPrefs.GetInt("unclaimed"); }
	public void SetCalimAchivement(int count) { PlayerPrefs.SetInt("unclaimed", count); }
	public int GetWatchVideo1() { return PlayerPrefs.GetInt("video1"); }
	public void SetWatchVideo1(int count) { PlayerPrefs.SetInt("video1", count); }
	public int GetWatchVideo2() { return PlayerPrefs.GetInt("video2"); }
	public void SetWatchVideo2(int count) { PlayerPrefs.SetInt("video2", count); }
	public int GetWatchVideo3() { return PlayerPrefs.GetInt("video3"); }
	public void SetWatchVideo3(int count) { PlayerPrefs.SetInt("video3", count); }
	public int GetWatchVideo4() { return PlayerPrefs.GetInt("video4"); }
	public void SetWatchVideo4(int count) { PlayerPrefs.SetInt("video4", count); }
	public void SetFirstTimeRun(int run) { PlayerPrefs.SetInt("firstRun", run); }

	/// <summary>Erases the whole save.</summary>
	public void DeleteData() { PlayerPrefs.DeleteAll(); }
}
