using UnityEngine;
using UnityEngine.SceneManagement;


public class FootStepController : MonoBehaviour
{
    int waterCount;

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
			// Overlapping water triggers are counted, so the flag clears only when the player has
			// left the last of them.
			waterCount++;
			GlobalConstant.isWalkOnWater = true;
        }
        
    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "water")
        {
			waterCount--;
			GlobalConstant.isWalkOnWater = waterCount > 0;
        }	

    }
   

}
