/*
 * Sets the StatusInGame hp on this object to -1 when it collides with something tagged scene while
 * GameControl.FlyinControlOn is set. isWorking, set in OnEnable and cleared in OnDisable, makes
 * collisions reported while the component is disabled do nothing.
 */
using UnityEngine;

public class ExplosionOnFlyCollision : MonoBehaviour {
    public GameObject explosionObject;
    public StatusInGame status;
    private bool isWorking;
    // Use this for initialization
    void Start()
    {
        status = GetComponent<StatusInGame>();
    }
    void OnEnable() {
        isWorking = true;
        print("IsActive.............");
    }
    void OnCollisionEnter(Collision collision) {
        if (!isWorking) { return; }

        if (collision.gameObject.tag == "scene")
        {
            if (GameControl.FlyinControlOn)
            {
                status.hp = -1f;
            }
        }
    }

    void OnDisable() {
        print("IsDeactive.............");
        isWorking = false;
    }
	
}
