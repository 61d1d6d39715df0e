/*
 * Drives punch and kick attacks on an animated character. In simple control mode the X and Z keys
 * start them; otherwise CFInput punch and kick presses, latched in Update, are used in
 * FixedUpdate. Starting an attack turns the character toward the camera's yaw plus 10 degrees,
 * sets an Animator bool, isPress and GlobalConstant.isAttack, and schedules sounds and a stop
 * method with Invoke. The stop method clears the bool, isPress and isAttack, which is the only way
 * the next attack can begin. Kicks choose one of two animations at random.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class FightController : MonoBehaviour {

  
    Animator animator;
    public AudioClip[] punchSound;
    public AudioClip[] kickSound;
    AudioSource source;
    bool isPress;
    /// <summary>
    /// Touch presses last one frame, so Update latches them until the next physics step.
    /// </summary>
    bool punchDown, kickDown;

    int runStateHash = Animator.StringToHash("Base Layer.Run");
    /// <summary>
    /// Random.Range on ints excludes the upper bound, so the pick is index 0 or 1, giving animstate
    /// 0 or 1.
    /// </summary>
    int[] kickAnimStateSequence = { 0,1 };
    int animstate;
    Camera TPSCamera;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
        TPSCamera = Camera.main;
        GlobalConstant.isWalkOnWater = false;
    }

    void Update()
    {
        punchDown |= CFInput.GetButtonDown("punch");
        kickDown |= CFInput.GetButtonDown("kick");
    }

    void FixedUpdate()
    {

        
        // Keyboard input is read only in simple mode, touch latches only otherwise.
        if (GameControl.manager.controlMode == ControlMode.simple)
        {
            

            
            // GetKey is true while held, so holding X starts a new punch in the first physics step
            // after PunchStop clears isPress.
            if (Input.GetKey(KeyCode.X) && !isPress)
            {

                Quaternion cameraRotation = Quaternion.Euler(0f, TPSCamera.transform.rotation.eulerAngles.y + 10, 0f);
                // Slerp clamps its factor to 1; at a 0.02 s fixed step, 0.02 × 100 = 2, so the
                // character snaps to the camera yaw, e.g. camera yaw 90 gives 100 degrees.
                transform.rotation = Quaternion.Slerp(transform.rotation, cameraRotation, Time.deltaTime * 100);
                isPress = true;
                animator.SetBool("isPunch", true);

                // Punch timeline: sounds at 0.6 s and 1.2 s, and PunchStop at 1.4 s, so isPress
                // blocks other attacks for 1.4 seconds.
                Invoke("PunchSoundPlay1", 0.6f);
                Invoke("PunchSoundPlay2", 1.2f);
                Invoke("PunchStop", 1.4f);
                GlobalConstant.isAttack = true;
            
            }
            // The punch check runs first and sets isPress, so pressing X and Z in the same step
            // starts only the punch.
            if (Input.GetKey(KeyCode.Z) && !isPress)
            {

                Quaternion cameraRotation = Quaternion.Euler(0f, TPSCamera.transform.rotation.eulerAngles.y + 10, 0f);
                transform.rotation = Quaternion.Slerp(transform.rotation, cameraRotation, Time.deltaTime * 100);
                animstate = kickAnimStateSequence[Random.Range(0, kickAnimStateSequence.Length)];
                if (animstate == 0)
                {
                    isPress = true;
                    animator.SetBool("isKick", true);
                    

                    Invoke("kickSoundPlay", 0.6f);
                    Invoke("KickStop", 0.9f);
                    // This kick plays a sound at once here and again after setting isAttack,
                    // besides the one scheduled at 0.6 s.
                    kickSoundPlay();
                    GlobalConstant.isAttack = true;
                    kickSoundPlay();
                }
                else if (animstate == 1)
                {
                  

                    isPress = true;
                    animator.SetBool("isKick2", true);
                   

                    Invoke("kickSoundPlay", 0.6f);
                    Invoke("KickStop2", 0.9f);
                    
                    GlobalConstant.isAttack = true;
                }

               
                
            }
         
            
        }
        else
        {
            // The touch kicks schedule their sound at 0.5 s instead of the 0.6 s used with the
            // keyboard.
            if (punchDown && !isPress)
            {
                Quaternion cameraRotation = Quaternion.Euler(0f, TPSCamera.transform.rotation.eulerAngles.y + 10, 0f);
                transform.rotation = Quaternion.Slerp(transform.rotation, cameraRotation, Time.deltaTime * 100);
                isPress = true;
                animator.SetBool("isPunch", true);

                Invoke("PunchSoundPlay1", 0.6f);
                Invoke("PunchSoundPlay2", 1.2f);
                Invoke("PunchStop", 1.4f);
                GlobalConstant.isAttack = true;
               
			}
			if (kickDown && !isPress)
            {
                animstate = kickAnimStateSequence[Random.Range(0, kickAnimStateSequence.Length)];
                Quaternion cameraRotation = Quaternion.Euler(0f, TPSCamera.transform.rotation.eulerAngles.y + 10, 0f);
                transform.rotation = Quaternion.Slerp(transform.rotation, cameraRotation, Time.deltaTime * 100);
                if (animstate == 0)
                {
                    isPress = true;
                    animator.SetBool("isKick", true);

                    Invoke("kickSoundPlay", 0.5f);
                    Invoke("KickStop", 0.9f);
                    GlobalConstant.isAttack = true;
                }
                else if (animstate == 1)
                {


                    isPress = true;
                    animator.SetBool("isKick2", true);

                    Invoke("kickSoundPlay", 0.5f);
                    Invoke("KickStop2", 0.9f);
                    GlobalConstant.isAttack = true;
                }
            }
        }
        // Latches are cleared every physics step whether used or not, so a press made while an
        // attack is running is dropped, not queued.
        punchDown = kickDown = false;






    }

    /// <summary>
    /// Stop methods are reached only through Invoke by name, so renaming one leaves isPress set and
    /// blocks all further attacks.
    /// </summary>
    void PunchStop()
    {
        animator.SetBool("isPunch", false);
        isPress = false;
       
        GlobalConstant.isAttack = false;

    }

    void PunchStop2()
    {

        animator.SetBool("isPunch2", false);
        isPress = false;
        
        GlobalConstant.isAttack = false;

    }
    void KickStop()
    {

        animator.SetBool("isKick", false);
        isPress = false;
        
        GlobalConstant.isAttack = false;
    }
    void KickStop2()
    {

        animator.SetBool("isKick2", false);
        isPress = false;
        
        GlobalConstant.isAttack = false;
    }
    void kickSoundPlay()
    {
        // kickSound needs at least one clip; Random.Range(0, 0) returns 0 and indexing an empty
        // array throws.
        source.PlayOneShot(kickSound[Random.Range(0, kickSound.Length)]);
    }
    void PunchSoundPlay1()
    {
        source.PlayOneShot(punchSound[Random.Range(0, punchSound.Length)], 1.0f);
    }
    void PunchSoundPlay2()
    {
        source.PlayOneShot(punchSound[Random.Range(0, punchSound.Length)], 1.0f);
    }
    

}
