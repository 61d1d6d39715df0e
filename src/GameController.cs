/*
 * Holds a static Instance set in Awake. Start resets the GlobalConstant mission flags and kill
 * count, reads ammo from Data.Instance, and activates the canvas, AI and first point. It then
 * spawns the chosen player prefab at the current mission's start position, points the player's
 * ArrowManager at that mission's target, and makes the follow camera track it.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	public GameObject[] player;
	public Transform[] drivingModeposition;
	public GameObject Canvas;
	public GameObject camera;
	public GameObject AIControl;
	public GameObject envPos;
	public GameObject Envoirment;
	public GameObject[] level;
	public float player_y;
	public GameObject firstPoint;
	public GameObject TimerPannel;
	public GameObject[] target;
	public static GameController Instance;
	public GameObject env;
	public GameObject ply;

	void Awake(){
		// Instance refers to whichever GameController ran Awake last.
		Instance = this;
	}

	void Start()
	{
		GlobalConstant.isHeliPowerShifting = false;
		GlobalConstant.isguide = false;
		GlobalConstant.totalKill = 0;
		GlobalConstant.isSucess = false;
		GlobalConstant.isGameOver = false;
		GlobalConstant.ammoCount = Data.Instance.getAmmo ();
		GlobalConstant.luncerAmo = Data.Instance.getLuncherAmmo ();
		Canvas.SetActive (true);
		AIControl.SetActive (true);
		firstPoint.SetActive (true);
		// PlayerPrefs "mission" indexes both drivingModeposition and target, e.g. mission 2 uses
		// entry 2 of each, so both arrays need an entry per mission; a missing key reads as 0.
		ply=  Instantiate(player [Data.Instance.GetPlayer ()], drivingModeposition [PlayerPrefs.GetInt ("mission")].transform.position, Quaternion.Euler (0f, player_y, 0f));
		ply.GetComponent<ArrowManager> ().target = target [PlayerPrefs.GetInt ("mission")].GetComponent<Transform>();
		camera.GetComponent<FollowTargetCamera> ().target = ply.transform;
		camera.SetActive (true);

	}

}
