using UnityEngine;

/// <summary>
/// Turns the two jet flame objects on two seconds after flying control starts, and off as soon as
/// it stops.
/// </summary>
public class ParticilController : MonoBehaviour {
    public Animator animator;
    public GameObject fireparticleLeft;
    public GameObject fireparticlRight;
    bool isActive;
	
	// Update is called once per frame
	void Update () {

       if(GameControl.FlyinControlOn ==false && isActive == true)
        {
            isActive = false;
            // A flame start still pending from this flight must not fire during the next one.
            CancelInvoke("ActiveObject");
            fireparticleLeft.SetActive(false);
            fireparticlRight.SetActive(false);
        }
        if (GameControl.FlyinControlOn == true && isActive == false)
        {
            // The flag is raised before the delay so that Invoke is scheduled only once per
            // flight.
            isActive = true;
            Invoke("ActiveObject" , 2f);

        }  
    }

    void ActiveObject()
    {
        // This rechecks the flag because flying may have ended during the two-second wait.
        if (GameControl.FlyinControlOn == true)
        {
            fireparticleLeft.SetActive(true);
            fireparticlRight.SetActive(true);
        }
    }
}
