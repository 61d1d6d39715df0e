/*
 * Each physics step, this object eases toward a point above and behind the target and turns to
 * face it, while Escape quits the application.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
    public Transform target;
    public float distance = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public float rotationDamping = 10.0f;

    void FixedUpdate() {
        // TransformPoint uses the target's local frame, so the point stays `height` up and
        // `distance` behind wherever the target faces.
        Vector3 wantedPosition = target.TransformPoint(0, height, -distance);

        // Each step closes deltaTime times damping of the remaining gap; Lerp clamps a factor
        // above 1, so the object then snaps onto the point.
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
        if (smoothRotation)
        {
            Quaternion wantedRotation = Quaternion.LookRotation(target.position-transform.position, target.up);
            transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
        }else transform.LookAt(target, target.up);
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)){
            Application.Quit();
        }
    }
}
