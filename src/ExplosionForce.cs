/*
 * On start, pushes every Rigidbody whose collider lies within radius away from this object's
 * position, with power as the force and an upward modifier of 3, then destroys the object three
 * seconds later.
 */
using UnityEngine;

public class ExplosionForce : MonoBehaviour
{

    public float radius = 5.0f;
    public float power = 10.0f;
    // Use this for initialization
    void Start()
    {
        Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders)
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();

            if (rb != null)
                rb.AddExplosionForce(power, explosionPos, radius, 3.0f);
        }

        Destroy(gameObject, 3);
    }
}
