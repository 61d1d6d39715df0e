/*
 * Holds shared game state as public static fields that any script reads and writes directly. The
 * values live for the whole run of the application. They are not reset on scene load, only when
 * some code assigns them. Most fields are flags or counters. A few have set starting values, such
 * as full health for player and enemy and isFightControlOn set to true.
 */
using UnityEngine.UI;
using UnityEngine;

public static class GlobalConstant
{
	public static bool isAttack;
	public static bool shootPos;
	public static bool isGameOver;
	public static float firtFireTime = 0.8f;
	public static  bool runOnFire;
	public static bool isShootControlOn;
	public static bool isRife;
	public static bool isPistol;
	public static int CurrrentGun;
	public static  bool isSwitchButtonPress;
	public static  bool isReloadingTime;
	public static bool isEnemyFight;

	/// <summary>
	/// A float; the store sets it to exactly 25, 50 or 100 when health is bought.
	/// </summary>
	public static float playerHealth = 100;
	public static float enemyHealth = 100;

	public static float HpDecRatioPlayer = 2;
	public static float HpDecRatioEnemy = 100;
	public static float hitPower = 5;

	public static bool  isFightControlOn = true;

	public static bool isFastRunnig;
	public static float playerStamina;

	public static bool isOnGunShopingPoint;
	public static bool isbuyItem;

	/// <summary>
	/// Not restored here: GamePlayStore adds purchased rounds to it and saves it through
	/// Data.Instance.
	/// </summary>
	public static int ammoCount; 
	public static bool isAmmoOut;

	public static int watchVideo = 1;
	public static bool isguide ;
	public static bool isGuidePanel = true;

	public static bool isChangeControllToFire;
	/// <summary>
	/// GamePlayStore sets this together with Time.timeScale (true with 0, false with 1).
	/// </summary>
	public static bool isPause;


	public static bool isOnVehicle;
	public static bool isHumanFireOnCar;
	public static bool enemyOnFront;
	public static bool isFireing;
	public static bool inCar;
	public static bool inCarPlayer;
	public static bool InAPP;
	public static bool isGunStor;
	public static bool policeManActive = false;
	public static bool isOnBike;

	/// <summary>
	/// GuideText sets this to true at a passenger pickup point and back to false at a drop point,
	/// together with isTagChanged.
	/// </summary>
	public static bool passengerInCar;
	public static bool isTagChanged;

	public static bool isSwmming;
	public static bool isSwmingSoundOn;
	public static bool isWalkOnWater;

	public static bool isPowerShifting;
	public static int carIndex;
	public static bool isBicepEquipment;
	public static bool isWeightEquipment;

	public static bool isCarInWater = false;

	public static bool isGunHide;

	//Luncher Service

	public static int luncerAmo;

	//Fly Helicopter
	public static bool IsPlayerInHeli;

    //Mode

	public static bool isDrivingMode;
	public static bool isShootingMode;
	public static bool isChallangesMode;
	public static int currentLevel;
	public static int totalKill;
	public static int targetKill;
	/// <summary>
	/// GuideText sets this when the player or a flying car reaches a success point; nothing shown
	/// clears it.
	/// </summary>
	public static bool isSucess;
	public static float timelevel;
	public static float flySliderValue;
	public static bool isHeliPowerShifting;
	public static float heliShiftValueUI;
	public static int selectCarIndex;
	public static int ringScore;

	public static bool isOnATV;
	public static bool isHeliBoostOn;

	public static bool isCarhitWithMission;

	public static bool isShooting;


	public static bool isAtLondonEye;

	public static bool hitWithCar;

	public static int notificationCount;
	public static int money;

}
