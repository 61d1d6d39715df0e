using UnityEngine;

/// <summary>
/// When a rotor hits a building, it breaks off its parent and becomes a loose physics body.
/// </summary>
public class HeliRotarTrigger : MonoBehaviour
{
    Rigidbody rigidBody;
    // Start is called before the first frame update
    void Start()
    {
        rigidBody = GetComponent<Rigidbody>();
        
        }
    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Building")
        {
            // It is unparented before it turns non-kinematic, so the physics body does not keep
            // following the helicopter.
            transform.parent = null;
            rigidBody.isKinematic = false;
            print("IsBuildingCollison");
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    
}
