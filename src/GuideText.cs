/*
 * Drives tutorial and mission waypoints that react when something enters their trigger. Inspector
 * flags choose what each point does. OnTriggerEnter checks the tag or name of the entering
 * collider against those flags and usually hides the particle, disables its own SphereCollider so
 * it fires once, activates nextPoint objects, aims the ArrowManager and passes sentenceList to
 * guidController. Teleports, interior switching and touch-control changes are deferred. FadeIn
 * starts a screen fade and schedules FadeOut two seconds later, so these effects happen once the
 * screen is covered. OnTriggerEnter must set player, playerAnim, body or arrowManager before
 * FadeOut reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.TerrainToMesh;



public class GuideText : MonoBehaviour {
	/// <summary>
	/// Handed to guidController by reference when the text is shown.
	/// </summary>
	public string[] sentenceList;



	public GameObject particle;

	public GuidController guidController;
	public GameObject continubtn;

	public bool isMoneyRecieve;

	public bool isPassengerPoint;
	public bool isPizzaShop;
	public bool isPassengerDrop;

	public bool isFadeScreen;

	public bool isWeaoponPickUpPoint;
	public bool isClubePoint;
	public bool isMainControl;

	public bool isExercisePoint;
	/// <summary>
	/// Coins added when isMoneyRecieve is set.
	/// </summary>
	public int moneyGive = 200;




	/// <summary>
	/// Objects activated after this point fires. Element 0 becomes the arrow target unless
	/// isArrowHide is set, so the array needs at least one element in that case.
	/// </summary>
	public GameObject[] nextPoint;

	public AIPassenger aiPassenger;


	public FadeInFadeOut fadeInOut;
	/// <summary>
	/// Set only at a weapon pickup point; FadeOut turns kinematic back off on it.
	/// </summary>
	Rigidbody body;
	public bl_MiniMapItem mapIcon;
	public bool isArrowHide;

	public TouchController touchControl;

	[Header("Exercise_Config")]
	public bool	isBicep;
	public bool isRunning;
	public bool isWeight;
	public bool isPushUp;
	/// <summary>
	/// Element 0 is where FadeOut places the player for doors, exits and exercises.
	/// </summary>
	public Transform[] exercisePoint;
	/// <summary>
	/// Captured on trigger entry and used later by FadeOut.
	/// </summary>
	Transform player;
	Animator playerAnim;



	[Header("GymDoor_Config")]
	public bool isGymDoor;
	public bool isGymDoorExit;
	public GameObject GymInterior;
	public GameController gameController;
	public GameObject AIcontroller;
	public CreateAI creatAI;

	[Header("Club_Config")]
	public GameObject clubInterior;
	public bool isClubePointExit;


	public bool isShowRoomPoint;
	public CarActivationController carActivationController;
	public Rigidbody[] cars;
	public SoundManger soundManager;
	ArrowManager arrowManager;

	public bool firstguide;

	public bool isSucessPoint;
	[Header("HeliPointController")]
	public bool isHeliLandInstruction;

	// Use this for initialization
	void Start()
	{

		// Invoke looks the method up by its name string, so renaming DriveModeText would silently
		// stop the intro.
		if (firstguide)
		{


			Invoke("DriveModeText", 2f);
		}



	}

	void OnEnable()
	{

	}

    /// <summary>
    /// Repeats the 2-second delayed intro from Start and can be called again from outside.
    /// </summary>
    public void FirstGuidePanel()
    {
		if (firstguide)
		{
			Invoke("DriveModeText", 2f);
		}

	}

	/// <summary>
	/// Shows the skip button and sentenceList through guidController, marking the guide as active.
	/// </summary>
	void DriveModeText()
	{
		guidController.btnSkip.SetActive(true);
		GlobalConstant.isguide = true;
		guidController.sentenceList = sentenceList;
		guidController.ShowText();


	}

	/// <summary>
	/// Only the first if/else-if chain is exclusive; the later blocks are checked separately. For
	/// example, a Player entering a success point that has no other flags runs the success block
	/// and also the generic guide block further down.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.tag == "Player" && isSucessPoint)
		{
			print("sucessguide");

			GlobalConstant.isSucess = true;
			// Making the Rigidbody kinematic stops physics from moving the player.
			other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			GlobalConstant.isguide = true;
			// Increments the PlayerPrefs key "mission", which defaults to 0; for example, 2
			// becomes 3.
			PlayerPrefs.SetInt("mission", PlayerPrefs.GetInt("mission", 0) + 1);
		}
		else if (other.gameObject.name == "FlyingCar_1" || other.gameObject.name == "FlyingCar_2")
		{
			if (isSucessPoint)
			{
				GlobalConstant.isSucess = true;

				other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				PlayerPrefs.SetInt("mission", PlayerPrefs.GetInt("mission", 0) + 1);
				GlobalConstant.isguide = true;


			}
		}
		else if (other.gameObject.tag == "PlayerHeli" && isHeliLandInstruction)
		{
			// The helicopter body is stored on the controller and then frozen while the landing
			// text shows.
			guidController.HeliRigBody = other.gameObject.GetComponent<Rigidbody>();
			guidController.HeliRigBody.isKinematic = true;
			guidController.isheliTrigger = true;
			guidController.btnSkip.SetActive(true);
			GlobalConstant.isguide = true;
			guidController.sentenceList = sentenceList;
			guidController.ShowText();

		}

		if (other.gameObject.tag == "Player")
		{
			// Entering a gym or club starts the fade and disables this collider so it cannot fire
			// again. The actual teleport happens in FadeOut.
			if (isGymDoor || isClubePoint)
			{
				FadeIn();
				player = other.transform;
				particle.SetActive(false);
				GetComponent<SphereCollider>().enabled = false;
				GlobalConstant.isShootControlOn = false;
				// The null check skips the loop, but nextPoint[0] below is still read when
				// isArrowHide is false.
				if (nextPoint != null)
					for (int i = 0; i <= nextPoint.Length - 1; i++)
					{
						nextPoint[i].SetActive(true);
					}

				if (isArrowHide)
					other.GetComponent<ArrowManager>().arrow.SetActive(false);
				else
					other.GetComponent<ArrowManager>().target = nextPoint[0].transform;

			}

		}

		if (other.gameObject.tag == "Player")
		{
			// Exit points only remember the ArrowManager here; FadeOut sets its target after the
			// fade.
			if (isGymDoorExit || isClubePointExit)
			{
				FadeIn();
				player = other.transform;
				particle.SetActive(false);
				GetComponent<SphereCollider>().enabled = false;
				arrowManager = other.GetComponent<ArrowManager>();
			}
		}

		// The Animator is stored so FadeOut can start the exercise animation.
		if (other.gameObject.tag == "Player" && isExercisePoint)
		{
			FadeIn();
			player = other.transform;
			playerAnim = other.GetComponent<Animator>();
			particle.SetActive(false);
			GetComponent<SphereCollider>().enabled = false;
			if (nextPoint != null)
				for (int i = 0; i <= nextPoint.Length - 1; i++)
				{
					nextPoint[i].SetActive(true);
				}

			if (isArrowHide)
				other.GetComponent<ArrowManager>().arrow.SetActive(false);
			else
				other.GetComponent<ArrowManager>().target = nextPoint[0].transform;




		}

		// The generic guide point: a Player entering any point that is not a door, exit, exercise
		// or heli point.
		if (other.gameObject.tag == "Player" && !isExercisePoint && !isGymDoor && !isGymDoorExit &&
			!isClubePoint && !isClubePointExit && !isHeliLandInstruction)
		{
			// This condition is false when any of the three flags is set.
			if (!isPassengerPoint && !isPassengerDrop && !isWeaoponPickUpPoint)
			{
				mapIcon.HideItem();
				guidController.btnSkip.SetActive(true);
				GlobalConstant.isguide = true;
				// Zeroing the Forward parameter and making the body kinematic hold the player
				// still while the text shows.
				other.GetComponent<Animator>().SetFloat("Forward", 0);
				other.GetComponent<Rigidbody>().isKinematic = true;
				particle.SetActive(false);
				GetComponent<SphereCollider>().enabled = false;
				guidController.sentenceList = sentenceList;
				guidController.ShowText();

				if (isArrowHide)

					other.GetComponent<ArrowManager>().arrow.SetActive(false);
				else
					other.GetComponent<ArrowManager>().target = nextPoint[0].transform;

				if (isMoneyRecieve)
				{	
					GameUI gameui = FindObjectOfType<GameUI>();
					// The balance is raised first, and the GameUI money label is then filled from
					// the stored value.
					Data.Instance.SetCoins(Data.Instance.GetCoins() + moneyGive);
					gameui.panels.money.text = Data.Instance.GetCoins() + "";

				}

				if (nextPoint != null)
					for (int i = 0; i <= nextPoint.Length - 1; i++)
					{
						nextPoint[i].SetActive(true);
					}


				if (isPizzaShop)
				{
					other.GetComponent<ArrowManager>().BagOn();
				}



				print("fade...");
				// The fade is optional here. When it runs, FadeOut's touch-zone changes depend on
				// isMainControl.
				if (isFadeScreen)
				{

					FadeIn();
					print("fade");
				}
			}
		}

		// A vehicle entry always hides the map icon, even when no passenger or weapon flag
		// matches.
		if (other.gameObject.tag == "P_Vehicle")
		{
			mapIcon.HideItem();
			if (isPassengerPoint || isPassengerDrop || isWeaoponPickUpPoint)
			{

				if (isWeaoponPickUpPoint)
				{
					other.GetComponent<CarComponents>().weaponBoxes.SetActive(true);
					// Kept so FadeOut can turn this car's physics back on.
					body = other.GetComponent<Rigidbody>();
				}



				// The car is frozen and its velocity zeroed so it stops at the point.
				other.GetComponent<Rigidbody>().isKinematic = true;
				particle.SetActive(false);
				GetComponent<SphereCollider>().enabled = false;
				other.GetComponent<Rigidbody>().velocity = Vector3.zero;

				if (isMoneyRecieve)
				{
					Data.Instance.SetCoins(Data.Instance.GetCoins() + moneyGive);

				}

				if (nextPoint != null)
					for (int i = 0; i <= nextPoint.Length - 1; i++)
					{
						nextPoint[i].SetActive(true);
					}
				// other is the vehicle here, so the ArrowManager is found in the scene rather than
				// on the collider.
				if (isArrowHide)
					FindObjectOfType<ArrowManager>().arrow.SetActive(false);
				else
					FindObjectOfType<ArrowManager>().target = nextPoint[0].transform;

				if (isPassengerPoint)
				{
					GlobalConstant.passengerInCar = true;
					GlobalConstant.isTagChanged = true;
					aiPassenger.enabled = true;
					// The passenger is given the second door, seat and handle trigger from the
					// car's CarComponents.
					aiPassenger.doorPoint = other.GetComponent<CarComponents>().door2nd;
					aiPassenger.sitPoint = other.GetComponent<CarComponents>().sitPoint2;
					aiPassenger.triggerHandle = other.GetComponent<CarComponents>().handleTrigger2;
				}

				if (isPassengerDrop)
				{
					// Re-enables the first AIPassenger found in the scene.
					FindObjectOfType<AIPassenger>().enabled = true;
					GlobalConstant.passengerInCar = false;
					GlobalConstant.isTagChanged = false;
				}



				if (isFadeScreen)
				{

					FadeIn();
					print("fade");
				}
			}
		}

	}
	/// <summary>
	/// Invoke uses the method name as a string, and the 2-second delay sets when the FadeOut
	/// effects happen.
	/// </summary>
	void FadeIn()
	{
		fadeInOut.FadeIn();
		Invoke("FadeOut", 2f);
	}

	/// <summary>
	/// Each block below checks its own flags, so a point with several flags set runs several blocks
	/// in this order.
	/// </summary>
	void FadeOut()
	{
		fadeInOut.FadeOut();
		if (body != null)
		{
			body.isKinematic = false;

		}

		if (isMainControl && touchControl != null)
		{
		 // Zone 2 is enabled only when the purchase list has entries; zones 3 to 6 are always
		 // enabled and zone 9 disabled.
		 int [] listofPurchase = Data.Instance.GetPurchaseItemList();
			if (listofPurchase.Length > 0)
			{
				touchControl.touchZones[2].disableGui = false;
				touchControl.touchZones[2].enableGetButton = true;
			}
			touchControl.touchZones[3].disableGui = false;
			touchControl.touchZones[3].enableGetButton = true;
			touchControl.touchZones[4].disableGui = false;
			touchControl.touchZones[4].enableGetButton = true;
			touchControl.touchZones[5].disableGui = false;
			touchControl.touchZones[5].enableGetButton = true;
			touchControl.touchZones[6].disableGui = false;
			touchControl.touchZones[6].enableGetButton = true;
			touchControl.touchZones[9].disableGui = true;
			touchControl.touchZones[9].enableGetButton = false;
			

		}

		// Roughly the reverse of the main-control set: zones 0 to 6 and 8 are disabled, zone 9 is
		// enabled, and shooting control is turned off.
		if (isClubePoint && touchControl != null)
		{
			GlobalConstant.isShootControlOn = false;
			touchControl.touchZones[0].disableGui = true;
			touchControl.touchZones[0].enableGetButton = false;
			touchControl.touchZones[1].disableGui = true;
			touchControl.touchZones[1].enableGetButton = false;
			touchControl.touchZones[2].disableGui = true;
			touchControl.touchZones[2].enableGetButton = false;
			touchControl.touchZones[3].disableGui = true;
			touchControl.touchZones[3].enableGetButton = false;
			touchControl.touchZones[4].disableGui = true;
			touchControl.touchZones[4].enableGetButton = false;
			touchControl.touchZones[5].disableGui = true;
			touchControl.touchZones[5].enableGetButton = false;
			touchControl.touchZones[6].disableGui = true;
			touchControl.touchZones[6].enableGetButton = false;

			touchControl.touchZones[8].disableGui = true;
			touchControl.touchZones[8].enableGetButton = false;

			touchControl.touchZones[9].disableGui = false;
			touchControl.touchZones[9].enableGetButton = true;
		}

		if (isGymDoor || isClubePoint)
		{
			// While the player is inside, AI creation is stopped and each listed car is made
			// kinematic.
			player.position = exercisePoint[0].transform.position;

			creatAI.enabled = false;
			for (int i = 0; i < cars.Length; i++)
			{
				cars[i].isKinematic = true;
			}

			if (isClubePoint)
			{
				clubInterior.SetActive(true);
				soundManager.ClubePlay();
			}

			if (isGymDoor)
				GymInterior.SetActive(true);

		}

		// Exits undo the entry: they move the player out, re-enable AI creation and release the
		// cars.
		if (isGymDoorExit || isClubePointExit)
		{

			player.position = exercisePoint[0].transform.position;

			creatAI.enabled = true;
			for (int i = 0; i < cars.Length; i++)
			{
				cars[i].isKinematic = false;
			}

			if (isGymDoorExit)
			{
				GymInterior.SetActive(false);
				if (nextPoint != null)
					for (int i = 0; i <= nextPoint.Length - 1; i++)
					{
						nextPoint[i].SetActive(true);
					}


				// arrowManager was set when the exit trigger was entered.
				arrowManager.target = nextPoint[0].transform;
			}



			if (isClubePointExit)
			{
				clubInterior.SetActive(false);
				if (nextPoint != null)
					for (int i = 0; i <= nextPoint.Length - 1; i++)
					{
						nextPoint[i].SetActive(true);
					}

				arrowManager.target = nextPoint[0].transform;
				soundManager.GamePlay();

			}
		}

		// These are separate ifs, so with several exercise flags set each animator bool is set,
		// and the player is placed at exercisePoint[0] each time.
		if (isExercisePoint)
		{
			if (isBicep)
			{
				player.position = exercisePoint[0].transform.position;
				player.rotation = exercisePoint[0].transform.rotation;
				playerAnim.SetBool("exbicep", true);
				GlobalConstant.isBicepEquipment = true;

			}

			if (isWeight)
			{
				player.position = exercisePoint[0].transform.position;
				player.rotation = exercisePoint[0].transform.rotation;
				playerAnim.SetBool("exweight", true);
				GlobalConstant.isWeightEquipment = true;
			}

			if (isRunning)
			{
				player.position = exercisePoint[0].transform.position;
				player.rotation = exercisePoint[0].transform.rotation;
				playerAnim.SetBool("exrunning", true);
			}
		}


	}



}
