/*
 * Turns keyboard input (simple mode) or on-screen touch input (touch mode) into movement, aiming,
 * muzzle flashes and control-layout changes for the ThirdPersonCharacter on the same object. Start
 * must run first, because it caches the Animator, the character and the main camera that every
 * later step uses. Update latches one-off presses, and FixedUpdate acts on them, reads held keys
 * and axes, changes animator flags and static GlobalConstant state, then passes a camera-relative
 * move to ThirdPersonCharacter.Move and clears the latches. Other scripts share its state through
 * GlobalConstant and call the public gun show and hide methods.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[RequireComponent(typeof (ThirdPersonCharacter))]
public partial class ThirdPersonUserControl : MonoBehaviour
{
    private ThirdPersonCharacter m_Character; // A reference to the ThirdPersonCharacter on the object
    private Transform m_Cam;                  // A reference to the main camera in the scenes transform
    /// <summary>
    /// Set to true in Update and cleared only at the end of FixedUpdate, so a press seen in any
    /// frame reaches the next physics step.
    /// </summary>
    private bool m_Jump;
    /// <summary>
    /// Latched presses that switch the touch layout to shooting or to fighting; OR-ed in Update and
    /// reset together with m_Jump.
    /// </summary>
    private bool m_SwitchToShoot, m_SwitchToFight;
    public Camera TPSCamera;
	/// <summary>
	/// Assigned to m_Character.m_MoveSpeedMultiplier while sprinting with stamina left; normalSpeed
	/// is assigned otherwise.
	/// </summary>
	public float fastSpeed = 1.8f;
	public float normalSpeed = 1f;
	private Animator animator;
	public GameObject[] GunsObjects;
    public TouchController touchControl;
	public FireMuzzulle[] firMuzzules;
	public GameObject[] gymEquipment;
	public GameObject  swimingSoundSource;
	private Vector3 m_CamForward;
	private Vector3 m_Move;
	/// <summary>
	/// Raw horizontal and vertical input for the current physics step, later combined with the
	/// camera axes into m_Move.
	/// </summary>
	private float h;
	private float v;
	private bool isRun;
	private bool gunHide = false;
	/// <summary>
	/// Time.time of the last muzzle flash, compared against fireRate to space out the flashes.
	/// </summary>
	private float nextFireTime;
	/// <summary>
	/// Filled from the purchase list when switching to shooting; its length decides whether touch
	/// zone 1 is shown.
	/// </summary>
	public int[] listGun;

    public Transform cameraTransform { get; set; }
    public void Start()
    {
		// Resets the shared reload and shooting flags so that state left by an earlier scene does
		// not carry over into this one.
		GlobalConstant.isReloadingTime = false;

		// Finds the first TouchController in the scene, replacing any value set in the inspector;
		// the layout changes below index its touchZones and sticks.
		touchControl = FindObjectOfType<TouchController> ();
		GlobalConstant.isShootControlOn = false;
		GlobalConstant.shootPos = false;

		
		animator = GetComponent<Animator> ();
        // get the transform of the main camera
        if (Camera.main != null)
        {
            m_Cam = Camera.main.transform;
			TPSCamera = Camera.main;
        }
        else
        {
            Debug.LogWarning(
                "Warning: no main camera found. Third person character needs a Camera tagged \"MainCamera\", for camera-relative controls.");
            // we use self-relative controls in this case, which probably isn't what the user wants, but hey, we warned them!
        }

        // get the third person character ( this should never be null due to require component )
        m_Character = GetComponent<ThirdPersonCharacter>();


    }
    /// <summary>
    /// Puts the player into shooting control: picks the current gun, shows only that gun object and
    /// swaps the touch layout, enabling zones 0 and 1 and disabling zones 2, 5 and 6.
    /// </summary>
    private void ShootinControl()
    {
		if (!GlobalConstant.isShootingMode)
		{
			int [] list = Data.Instance.GetPurchaseItemList ();
			// Outside shooting mode the first purchased item becomes the gun index; an empty list
			// throws IndexOutOfRangeException here.
			GlobalConstant.CurrrentGun = list [0];
		}
		else
		{
			GlobalConstant.CurrrentGun = 0;
		}
		GlobalConstant.isShootControlOn = true;
        GlobalConstant.isChangeControllToFire = true;
		
		if (GlobalConstant.isShootControlOn)
		{
			// Hides every gun before showing the chosen one, so exactly one gun object stays
			// active.
			for(int i = 0; i <= GunsObjects.Length-1; i++ )
			{
				GunsObjects[i].SetActive(false);
			}
			GunsObjects[GlobalConstant.CurrrentGun].SetActive(true);
		}
		touchControl.touchZones [0].disableGui = false;
		touchControl.touchZones [0].enableGetButton = true;
		touchControl.touchZones [1].disableGui = false;
		touchControl.touchZones [1].enableGetButton = true;
		touchControl.touchZones [2].disableGui = true;
		touchControl.touchZones [2].enableGetButton = false;
		touchControl.touchZones [5].disableGui = true;
		touchControl.touchZones [5].enableGetButton = false;
		touchControl.touchZones [6].disableGui = true;
		touchControl.touchZones [6].enableGetButton = false;
    }
    private void Update()
    {
		// Copies the shared reload flag into the animator every frame.
		animator.SetBool ("isReloading",GlobalConstant.isReloadingTime);
		

        // A new press is read only while no jump is pending, so a later frame reporting false
        // cannot erase a press that FixedUpdate has not used yet.
        if (!m_Jump)
        {
			if (GameControl.manager.controlMode == ControlMode.simple) {
				m_Jump = Input.GetButtonDown("Jump");
			}else if (GameControl.manager.controlMode == ControlMode.touch) 
			{
				m_Jump = CFInput.GetButtonDown("Jump");
			}
            
        }
		// The control switch presses are latched the same way, so a frame without a physics step
		// keeps them and a frame with several steps acts on them once.
		if (GameControl.manager.controlMode == ControlMode.simple) {
			m_SwitchToFight |= Input.GetKeyDown (KeyCode.T);
		} else if (GameControl.manager.controlMode == ControlMode.touch) {
			m_SwitchToShoot |= CFInput.GetButtonDown ("SwichControlShoot");
			m_SwitchToFight |= CFInput.GetButtonDown ("SwichControlFight");
		}
    }


    // Fixed update is called in sync with physics
    private void FixedUpdate()
    {
       
		// The simple branch reads the keyboard and the touch branch reads CFInput; both fill h and
		// v before the shared move calculation at the end.
		if (GameControl.manager.controlMode == ControlMode.simple)
		{
			// Holding L stops both gym exercises, hides all gym equipment, clears the exercise
			// animator flags and gives control back to stick 0 while hiding touch zone 10.
			if (Input.GetKey (KeyCode.L)) 
			{
				GlobalConstant.isWeightEquipment = false;
       			GlobalConstant.isBicepEquipment = false;
				for (int j = 0; j < gymEquipment.Length; j++) 
				{
					gymEquipment [j].SetActive (false);
				}
				animator.SetBool("exbicep",false);
				animator.SetBool("exweight",false);
				animator.SetBool ("exrunning", false);

				touchControl.touchZones[10].disableGui =true;
				touchControl.touchZones[10].enableGetButton= false;
				touchControl.sticks[0].disableGui = false;
				touchControl.sticks[0].enableGetAxis = true;
			}

			if (Input.GetKey (KeyCode.K))
				animator.SetBool ("isDance", true);
	         else
				animator.SetBool ("isDance", false);		

			// While shooting control is on, the gun display is refreshed on every step so it
			// follows changes to CurrrentGun.
			if (GlobalConstant.isShootControlOn)
			{
				for(int i = 0; i <= GunsObjects.Length-1; i++ )
				{
					GunsObjects[i].SetActive(false);
				}
				GunsObjects[GlobalConstant.CurrrentGun].SetActive(true);
			}
       	 h = Input.GetAxis("Horizontal");
         v = Input.GetAxis("Vertical");

		// The swimming sound object is active only while swimming with non-zero input, and is
		// turned off in every other case.
		if (GlobalConstant.isSwmming)
		{
			if (h != 0 || v != 0)
				swimingSoundSource.SetActive (true);
			else
				swimingSoundSource.SetActive (false);
		}
		else
			swimingSoundSource.SetActive (false);


	
		// Pistol and other guns share the same aiming and firing steps and differ only in the
		// animator flag they set, isPistol or isShooting.
		if (GlobalConstant.isPistol) {
			if (Input.GetKey (KeyCode.V)) 
				{
					animator.SetBool("isPistol",true);
							GlobalConstant.shootPos = true;
							// Aims the body at the camera's yaw plus 10 degrees. Slerp clamps t to
							// 1, so with a fixed step of 0.01 s or more (0.01 × 100 = 1) the turn
							// completes in a single step.
							Quaternion rot = Quaternion.Euler (0, TPSCamera.transform.rotation.eulerAngles.y+10, 0);
							transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 100);
							// Counts down the shared delay before the first flash. For example,
							// from 0.05 with 0.02 s steps it reads 0.03, then 0.01, and then
							// -0.01, so the third step goes on to fire. While it is still zero or
							// more, the method returns here, so that step passes no move to the
							// character and keeps the latched presses.
							GlobalConstant.firtFireTime -= Time.deltaTime;
							if (GlobalConstant.firtFireTime >= 0) {
								return;
							}
					
							// A flash needs more than fireRate seconds since the last one. With
							// fireRate 0.1 and a last flash at 5.00, a step at 5.06 turns the
							// flash off, and a step at 5.12 shows it and stores 5.12. During
							// reload the flash stays hidden.
							if (Time.time > nextFireTime + firMuzzules [GlobalConstant.CurrrentGun].fireRate) {
								nextFireTime = Time.time;
								firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (!GlobalConstant.isReloadingTime);
							}
							else
								firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (false);
					

					
						}
						else
						{
							animator.SetBool("isPistol",false);
							GlobalConstant.shootPos = false;
							firMuzzules[GlobalConstant.CurrrentGun].firMuzzul.SetActive (false);

						}
						
		} else {
			// Same steps as the pistol branch above, using the isShooting animator flag.
			if (Input.GetKey (KeyCode.V)) {
				GlobalConstant.shootPos = true;
				animator.SetBool ("isShooting", true);
				Quaternion rot = Quaternion.Euler (0, TPSCamera.transform.rotation.eulerAngles.y+10, 0);
				transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 100);
				GlobalConstant.firtFireTime -= Time.deltaTime;
				if (GlobalConstant.firtFireTime >= 0) {
					return;
				}
		
				if (Time.time > nextFireTime + firMuzzules [GlobalConstant.CurrrentGun].fireRate) {
					nextFireTime = Time.time;
					firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (!GlobalConstant.isReloadingTime);
				}
				else
					firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (false);
		
			} else {
				animator.SetBool ("isShooting", false);
				GlobalConstant.shootPos = false;
				firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (false);
			}
}
			// Sprinting needs stamina above zero; otherwise the run flags and the speed multiplier
			// are reset exactly as when the key is not held.
			if (Input.GetKey (KeyCode.LeftShift)) {
				if (GlobalConstant.playerStamina > 0) {
					animator.SetBool ("isRunFast", true);
					// Forcing v to 1 makes a sprint always move along the camera's forward
					// direction, whatever the vertical input is.
					v = 1;
					m_Character.m_MoveSpeedMultiplier = fastSpeed;
					isRun = true;
					GlobalConstant.isFastRunnig = true;
				} else {
					animator.SetBool ("isRunFast", false);
					isRun = false;
					m_Character.m_MoveSpeedMultiplier = normalSpeed;
					GlobalConstant.isFastRunnig = false;
				}
			} else {
				animator.SetBool ("isRunFast", false);
				isRun = false;
				m_Character.m_MoveSpeedMultiplier = normalSpeed;
				GlobalConstant.isFastRunnig = false;
			}
			// GetKey repeats this whole switch on every step while B is held. T below is a
			// press latched in Update and runs once per press.
			if (Input.GetKey (KeyCode.B)) 
			{
				if (!GlobalConstant.isShootingMode)
				{
					int [] list = Data.Instance.GetPurchaseItemList ();
					GlobalConstant.CurrrentGun = list [0];
				}
				else
				{
					GlobalConstant.CurrrentGun = 0;
				}
				GlobalConstant.isShootControlOn = true;
				GlobalConstant.isChangeControllToFire = true;
				
				
				if (GlobalConstant.isShootControlOn)
				{
					for(int i = 0; i <= GunsObjects.Length-1; i++ )
					{
						GunsObjects[i].SetActive(false);
					}
					GunsObjects[GlobalConstant.CurrrentGun].SetActive(true);
				}
				
				 // Zone 1 is enabled only when more than one item has been purchased; otherwise it
				 // keeps its previous state.
				 listGun = Data.Instance.GetPurchaseItemList ();
					
				if(listGun.Length>1)
				{
				touchControl.touchZones [1].disableGui = false;
				touchControl.touchZones [1].enableGetButton = true;
				}
				touchControl.touchZones [0].disableGui = false;
				touchControl.touchZones [0].enableGetButton = true;
				touchControl.touchZones [8].disableGui = false;
				touchControl.touchZones [8].enableGetButton = true;
				touchControl.touchZones [2].disableGui = true;
				touchControl.touchZones [2].enableGetButton = false;
				touchControl.touchZones [5].disableGui = true;
				touchControl.touchZones [5].enableGetButton = false;
				touchControl.touchZones [6].disableGui = true;
				touchControl.touchZones [6].enableGetButton = false;

				
			}
			// This runs after the B block, so if both act in the same step the fight layout wins:
			// all guns are hidden, zones 0, 1 and 8 are disabled, and zones 2, 5 and 6 are
			// enabled.
			if (m_SwitchToFight) 
			{
					
				GlobalConstant.isShootControlOn = false;
				for(int i = 0; i <= GunsObjects.Length-1; i++ )
				{
					GunsObjects[i].SetActive(false);
				}
				touchControl.touchZones [0].disableGui = true;
				touchControl.touchZones [0].enableGetButton = false;
				touchControl.touchZones [1].disableGui = true;
				touchControl.touchZones [1].enableGetButton = false;
				touchControl.touchZones [8].disableGui = true;
				touchControl.touchZones [8].enableGetButton = false;
				touchControl.touchZones [2].disableGui = false;
				touchControl.touchZones [2].enableGetButton = true;
				touchControl.touchZones [5].disableGui = false;
				touchControl.touchZones [5].enableGetButton = true;
				touchControl.touchZones [6].disableGui = false;
				touchControl.touchZones [6].enableGetButton = true;
			}
			
		}

		else if (GameControl.manager.controlMode == ControlMode.touch) 
		{
				// While isguide is set, movement input is ignored and the sprint check below
				// refuses to sprint.
				if (GlobalConstant.isguide)
				{
					h = 0;
					v = 0;
				}
				else
				{
						h = CFInput.GetAxis ("Horizontal");
						v = CFInput.GetAxis ("Vertical");
				}
			if (GlobalConstant.isSwmming)
			{
				if (h != 0 || v != 0)
					swimingSoundSource.SetActive (true);
				else
					swimingSoundSource.SetActive (false);
			}
			else
				swimingSoundSource.SetActive (false);



			// Firing in touch mode is considered only while shooting control is on and ammoCount
			// is above zero.
			if (GlobalConstant.isShootControlOn) {
				if (GlobalConstant.isPistol) {
			
					// Holding fire with no ammo is handled as a release.
					if (CFInput.GetButton ("Fire1") && GlobalConstant.ammoCount > 0) {
			
							if (GlobalConstant.ammoCount >0)
							{
								animator.SetBool("isPistol",true);
								GlobalConstant.shootPos = true;
								Quaternion rot = Quaternion.Euler (0, TPSCamera.transform.rotation.eulerAngles.y+10, 0);
								transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 100);
								GlobalConstant.firtFireTime -= Time.deltaTime;
								if (GlobalConstant.firtFireTime >= 0) {
									return;
								}
						
								if (Time.time > nextFireTime + firMuzzules [GlobalConstant.CurrrentGun].fireRate) {
									nextFireTime = Time.time;
									firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (!GlobalConstant.isReloadingTime);
								}
								else
									firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (false);
						
							}
				
					} else {
						animator.SetBool("isPistol",false);
						GlobalConstant.shootPos = false;
						firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (false);
					}
				} else {
				if (CFInput.GetButton ("Fire1") && GlobalConstant.ammoCount > 0) {
						if (GlobalConstant.ammoCount >0)
						{
							animator.SetBool ("isShooting", true);
							GlobalConstant.shootPos = true;
						    Quaternion rot = Quaternion.Euler (0, TPSCamera.transform.rotation.eulerAngles.y+10, 0);
							transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 100);
							GlobalConstant.firtFireTime -= Time.deltaTime;
							if (GlobalConstant.firtFireTime >= 0) {
								return;
							}

							if (Time.time > nextFireTime + firMuzzules [GlobalConstant.CurrrentGun].fireRate) {
								nextFireTime = Time.time;
								firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (!GlobalConstant.isReloadingTime);
							}
							else
								firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (false);
					
					
						}
				} else {
							animator.SetBool ("isShooting", false);
							GlobalConstant.shootPos = false;
					firMuzzules [GlobalConstant.CurrrentGun].firMuzzul.SetActive (false);
					
				}
				}
			}

					// The touch Run button follows the same sprint rules as LeftShift, with the
					// extra condition that isguide is off.
					if (CFInput.GetButton ("Run")) {
						if (GlobalConstant.playerStamina > 0 && !GlobalConstant.isguide) {
							animator.SetBool ("isRunFast", true);
							v = 1;
							m_Character.m_MoveSpeedMultiplier = fastSpeed;
							isRun = true;
							GlobalConstant.isFastRunnig = true;
						} else {
							animator.SetBool ("isRunFast", false);
							isRun = false;
							m_Character.m_MoveSpeedMultiplier = normalSpeed;
							GlobalConstant.isFastRunnig = false;
						}
					} else {
						animator.SetBool ("isRunFast", false);
						isRun = false;
						m_Character.m_MoveSpeedMultiplier = normalSpeed;
						GlobalConstant.isFastRunnig = false;
					}
			// Chooses the gun and sets the shooting layout the same way the B key does in simple
			// mode, but acts once per latched press.
			if (m_SwitchToShoot) {
				
				if (!GlobalConstant.isShootingMode)
				{
					int [] list = Data.Instance.GetPurchaseItemList ();
					GlobalConstant.CurrrentGun = list [0];
				}
				else
				{
					GlobalConstant.CurrrentGun = 0;
				}
				GlobalConstant.isShootControlOn = true;
				
				
				if (GlobalConstant.isShootControlOn)
				{
					for(int i = 0; i <= GunsObjects.Length-1; i++ )
					{
						GunsObjects[i].SetActive(false);
					}
					GunsObjects[GlobalConstant.CurrrentGun].SetActive(true);
				}
				
				 listGun = Data.Instance.GetPurchaseItemList ();
					
				if(listGun.Length>1)
				{
					touchControl.touchZones [1].disableGui = false;
					touchControl.touchZones [1].enableGetButton = true;
				}
				touchControl.touchZones [0].disableGui = false;
				touchControl.touchZones [0].enableGetButton = true;
				touchControl.touchZones [8].disableGui = false;
				touchControl.touchZones [8].enableGetButton = true;
				touchControl.touchZones [2].disableGui = true;
				touchControl.touchZones [2].enableGetButton = false;
				touchControl.touchZones [5].disableGui = true;
				touchControl.touchZones [5].enableGetButton = false;
				touchControl.touchZones [6].disableGui = true;
				touchControl.touchZones [6].enableGetButton = false;
			}
			// Checked after the shoot switch, so pressing both in the same frame leaves the fight
			// layout in place.
			if (m_SwitchToFight) 
			{
				
				GlobalConstant.isShootControlOn = false;
				for(int i = 0; i <= GunsObjects.Length-1; i++ )
				{
					GunsObjects[i].SetActive(false);
				}
				touchControl.touchZones [0].disableGui = true;
				touchControl.touchZones [0].enableGetButton = false;
				touchControl.touchZones [1].disableGui = true;
				touchControl.touchZones [1].enableGetButton = false;
				touchControl.touchZones [8].disableGui = true;
				touchControl.touchZones [8].enableGetButton = false;
				touchControl.touchZones [2].disableGui = false;
				touchControl.touchZones [2].enableGetButton = true;
				touchControl.touchZones [5].disableGui = false;
				touchControl.touchZones [5].enableGetButton = true;
				touchControl.touchZones [6].disableGui = false;
				touchControl.touchZones [6].enableGetButton = true;
			}
				// Reacts to a gun switch made elsewhere by showing only the current gun, then
				// clears the flag so the switch is handled once.
				if (GlobalConstant.isSwitchButtonPress) {
					for(int i = 0; i <= GunsObjects.Length-1; i++ )
					{
						GunsObjects[i].SetActive(false);
					}
					GunsObjects[GlobalConstant.CurrrentGun].SetActive(true);
					GlobalConstant.isSwitchButtonPress = false;
				}
		}
            
        

        // read inputs
		bool crouch = Input.GetKey(KeyCode.C);
        

        // calculate move direction to pass to character
        if (m_Cam != null)
        {
            // calculate camera relative direction to move:
            m_CamForward = Vector3.Scale(m_Cam.forward, new Vector3(1, 0, 1)).normalized;
            // The forward vector was flattened to the ground plane. For example, a camera tilted
            // 45° down has forward (0, -0.707, 0.707), which becomes (0, 0, 1), so pitch does not
            // slow forward movement.
            m_Move = v*m_CamForward + h*m_Cam.right;
        }
        else
        {
            // we use world-relative directions in the case of no main camera
            m_Move = v*Vector3.forward + h*Vector3.right;
        }

        // pass all parameters to the character control script
        m_Character.Move(m_Move, crouch, m_Jump);
        // Clearing the latches only after Move makes each press act on exactly one physics step.
        m_Jump = false;
        m_SwitchToShoot = m_SwitchToFight = false;
    }
	/// <summary>
	/// Calls BagOf on the ArrowManager of the same object, then hides all guns only while shooting
	/// control is on.
	/// </summary>
	public void GunHide()
	{
		this.gameObject.GetComponent<ArrowManager> ().BagOf ();

		if (GlobalConstant.isShootControlOn)
		{
			for(int i = 0; i <= GunsObjects.Length-1; i++ )
			{
				GunsObjects[i].SetActive(false);
			}
		}
		
	}
	/// <summary>
	/// Hides every gun regardless of the control mode.
	/// </summary>
	public void HideAllGuns()
	{
		for(int i = 0; i <= GunsObjects.Length-1; i++ )
		{
			GunsObjects[i].SetActive(false);
		}
	}
	/// <summary>
	/// Shows only the gun at CurrrentGun while shooting control is on; otherwise it does nothing.
	/// </summary>
	public void GunShow()
	{
		if (GlobalConstant.isShootControlOn)
		{
			for(int i = 0; i <= GunsObjects.Length-1; i++ )
			{
				GunsObjects[i].SetActive(false);
			}
			GunsObjects[GlobalConstant.CurrrentGun].SetActive(true);
		}
	}

	/// <summary>
	/// Pairs a muzzle-flash object with its minimum gap in seconds between flashes; serializable so
	/// the array can be set in the inspector.
	/// </summary>
	[System.Serializable]
	public class FireMuzzulle
	{
		public GameObject firMuzzul;
		public float fireRate = 0.1f ;
	}

}
