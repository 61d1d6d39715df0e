/*
 * Runs an in-game shop where the player spends coins on bullet packs, launcher missiles and health
 * refills. The coin balance is re-read from Data.Instance at the start of each purchase, so the
 * money field is only a working copy. Bought ammo goes into GlobalConstant statics and is written
 * back through Data.Instance. BtnClick opens and closes the store by swapping panels and setting
 * Time.timeScale. It also dismisses the three popups that purchases raise: not enough money,
 * health already high enough, and purchase done.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GamePlayStore : MonoBehaviour
{
	public int money;
	/// <summary>
	/// priceItem, itemStrength, priceText and strenthTextList are read at the same index. Start
	/// loops over priceItem.Length, so both Text arrays need at least that many entries or an
	/// IndexOutOfRangeException is thrown.
	/// </summary>
	public int[] priceItem;
	public int[] itemStrength;
	public Text[] priceText;
	public Text[] strenthTextList;
	public GameObject notEnoghMoneyPannel;
	public GameObject gameplayStore;
	public GameObject mainPannel;
	public GameObject playerHeatlhNofiy;
	public GameObject purchaseMsg;
	public Text ammoText;
	public Text moneyText;
	SoundManger soundmanager;

	/// <summary>
	/// Parallel launcher arrays with the same rule: the loop runs over LuncherItemPrice.Length, so
	/// the other three arrays need at least that many entries.
	/// </summary>
	public int[] LuncherItemPrice;
	public int[] LuncherItemStrength;
	public Text[] LuncherpriceText;
	public Text[] LuncherstrenthTextList;

	public Text luncherAmoText;
	public Text luncherAmoText2;

	// Use this for initialization
	void Start ()
	{

		soundmanager = FindObjectOfType<SoundManger> ();
		money = Data.Instance.GetCoins();
		for (int i = 0; i <= priceItem.Length - 1; i++) {
			priceText [i].text = priceItem [i] + "";
			// For example, itemStrength[0] = 30 shows the label "Bullet 30".
			strenthTextList [i].text = "Bullet " + itemStrength [i] + "";
		}

		for (int i = 0; i <= LuncherItemPrice.Length - 1; i++) {
			LuncherpriceText [i].text = LuncherItemPrice [i] + "";
			LuncherstrenthTextList [i].text = "Missile " + LuncherItemStrength [i] + "";
		}
	}

	/// <summary>
	/// index picks a pack from the parallel arrays. Example: with 1000 coins, price 300, strength
	/// 30 and 10 rounds held, the result is 700 coins and 40 rounds. A price equal to the balance
	/// is allowed, because the check is a strict less-than.
	/// </summary>
	public void itemBtnClick (int index)
	{
		// Re-reading here counts coins earned or spent since Start.
		money = Data.Instance.GetCoins();
		if (money < priceItem [index])
		{
			notEnoghMoneyPannel.SetActive (true);
		}
		else
		{
			money = money - priceItem [index];
			Data.Instance.SetCoins(money);
			// The static count is changed first, and then that same value is saved, so the two
			// stay equal.
			GlobalConstant.ammoCount += itemStrength [index];
			Data.Instance.SetAmmo (GlobalConstant.ammoCount);
			moneyText.text = Data.Instance.GetCoins() + "";
			ammoText.text =  GlobalConstant.ammoCount + "";
			purchaseMsg.SetActive (true);
		}

		// The click sound plays whether or not the purchase went through.
		soundmanager.BtnClickSound ();

	}

	/// <summary>
	/// Stores the new launcher ammo through Data.Instance first, then reads it back into
	/// GlobalConstant.luncerAmo so the static matches the stored value.
	/// </summary>
	public void LuncheritemBtnClick (int index)
	{

		money = Data.Instance.GetCoins();
		if (money < LuncherItemPrice [index]) 
		{

			notEnoghMoneyPannel.SetActive (true);


		} 
		else
		{
			money = money - LuncherItemPrice [index];
			Data.Instance.SetCoins(money);
			Data.Instance.SetLuncherAmmo(GlobalConstant.luncerAmo + LuncherItemStrength [index]);
			purchaseMsg.SetActive (true);
			GlobalConstant.luncerAmo = Data.Instance.getLuncherAmmo();
		}

		// Unlike itemBtnClick, these labels refresh on both branches.
		luncherAmoText.text = GlobalConstant.luncerAmo+ "";
		luncherAmoText2.text = GlobalConstant.luncerAmo+ "";
		moneyText.text = Data.Instance.GetCoins() + "";
		soundmanager.BtnClickSound ();
	}

	/// <summary>
	/// name picks a tier that raises health to a fixed level only if health is below it. Example:
	/// at health 40, "Half" costs 900 and sets health to 50. At health 60 no coins are taken and
	/// the notice appears. Any other name does nothing and plays no sound.
	/// </summary>
	public void HealthitemBtnClick (string name)
	{
		money = Data.Instance.GetCoins();
		switch (name) 
		{
		case "Quater":
			// Money is checked before health, so a player without enough coins sees the money
			// panel even when health is already high enough.
			if (money < 500) {
				notEnoghMoneyPannel.SetActive (true);
			} else {
				if (GlobalConstant.playerHealth < 25) {
					money = money - 500;
					Data.Instance.SetCoins(money);
					GlobalConstant.playerHealth = 25f;
					moneyText.text = Data.Instance.GetCoins() + "";
					purchaseMsg.SetActive (true);
				} else {
					playerHeatlhNofiy.SetActive (true);
				}
			}
			soundmanager.BtnClickSound ();
			break;
		case "Half":
			if (money < 900) {
				notEnoghMoneyPannel.SetActive (true);
			} else {
				if (GlobalConstant.playerHealth < 50) {
					money = money - 900;
					Data.Instance.SetCoins(money);
					GlobalConstant.playerHealth = 50f;
					moneyText.text = Data.Instance.GetCoins() + "";
					purchaseMsg.SetActive (true);
				} else {
					playerHeatlhNofiy.SetActive (true);
				}
			}
			soundmanager.BtnClickSound ();
			break;
		case "Full":
			if (money < 1500) {
				notEnoghMoneyPannel.SetActive (true);
			} else {
				if (GlobalConstant.playerHealth < 100) {
					money = money - 1500;
					Data.Instance.SetCoins(money);
					GlobalConstant.playerHealth = 100f;
					moneyText.text = Data.Instance.GetCoins() + "";
					purchaseMsg.SetActive (true);
				} else {
					playerHeatlhNofiy.SetActive (true);
				}
			}
			soundmanager.BtnClickSound ();
			break;
		}
	}

	static Dictionary<string,int> bas;
	/// <summary>
	/// name routes UI buttons to actions, and any name that matches no case is ignored.
	/// </summary>
	public void BtnClick (string name)
	{

		switch (name) {
		case "btnClose":
			// Undoes btnInGamePannel by unpausing and restoring normal time.
			GlobalConstant.isPause = false;
			Time.timeScale = 1;
			gameplayStore.SetActive (false);
			mainPannel.SetActive (true);
			soundmanager.BtnClickSound ();
			break;
		case "btnWatchVideo":
			// Only sets GlobalConstant.isGunStor; no coins or ammo change here.
			GlobalConstant.isGunStor = true;
			soundmanager.BtnClickSound ();
			break;
		case "btnNotNow":
			notEnoghMoneyPannel.SetActive (false);
			soundmanager.BtnClickSound ();
			break;
		case "btnInGamePannel":
			// timeScale 0 freezes time-scaled updates and physics while the store is open.
			Time.timeScale = 0;
			GlobalConstant.isPause = true;
			gameplayStore.SetActive (true);
			mainPannel.SetActive (false);
			luncherAmoText.text = GlobalConstant.luncerAmo + "";
			soundmanager.BtnClickSound ();
			break;
		case "btnHealth":
			money = Data.Instance.GetCoins();
			// A flat 50-coin refill straight to 100. Unlike the health tiers, the health check
			// only runs once there is enough money.
			if (money < 50) {
				notEnoghMoneyPannel.SetActive (true);
			} else if (GlobalConstant.playerHealth < 100) {
				GlobalConstant.playerHealth = 100f;
				money = money - 50;
				Data.Instance.SetCoins(money);
				purchaseMsg.SetActive (true);
			} else {
				playerHeatlhNofiy.SetActive (true);
			}
			soundmanager.BtnClickSound ();
			break;
		case "btnOk":
			playerHeatlhNofiy.SetActive (false);
			soundmanager.BtnClickSound ();
			break;
		case "btnContinue":
			purchaseMsg.SetActive (false);
			soundmanager.BtnClickSound ();
			break;
		// Same as btnClose, but it also hides the purchase message.
		case "btnCancel":
			GlobalConstant.isPause = false;
			purchaseMsg.SetActive (false);
			Time.timeScale = 1;
			gameplayStore.SetActive (false);
			mainPannel.SetActive (true);
			soundmanager.BtnClickSound ();
			break;
		}
	}
	/// <summary>
	/// Start runs once, so the labels are refreshed each time the store object is activated.
	/// </summary>
	void OnEnable()
	{
		ammoText.text = GlobalConstant.ammoCount + "";
		moneyText.text = Data.Instance.GetCoins() + "";
	}

	/// <summary>
	/// Saves the current ammo count through Data.Instance whenever Unity sends this focus message.
	/// </summary>
	void OnApplicationFocus ()
	{
		Data.Instance.SetAmmo (GlobalConstant.ammoCount);
	}
}
