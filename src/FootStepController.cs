using UnityEngine;
using UnityEngine.SceneManagement;


public class FootStepController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
		// The flag is global, so entering this scene resets any water state carried over.
		GlobalConstant.isWalkOnWater = false;

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "water")
        {
			// Entering and leaving overlapping water triggers flips the flag on each exit, even if
			// another water trigger still holds the player.
			GlobalConstant.isWalkOnWater = true;
        }
        
    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "water")
        {
			GlobalConstant.isWalkOnWater = false;
        }	

    }
   

}
