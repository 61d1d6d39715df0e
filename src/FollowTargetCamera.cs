using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The camera trails the target by its yaw, lerps its height separately, and pulls in closer when
/// geometry blocks the view.
/// </summary>
public class FollowTargetCamera : MonoBehaviour
{
    #region DECLARATION

    public Transform target;                        // The target for the camera to aim at.
    public float PositionFolowForce = 5f;           // position Follow Force show cameras interest to catch follow target position
    public float RotationFolowForce = 5f;           // Rotation Follow Force show cameras interest to catch follow target Rotation

    public float smooth = 0.3f;                     //lerp time smoothness
    public float distance = 5.0f;                   //Distance behind of the Target
    public float height = 1.0f;						//Camera.transform.position.y = Target.position.y + Height
    public float Angle = 20.0f;
    public LayerMask lineOfSightMask = 0;
    public List<Transform> cameraSwitchView;        // List of diffrent camera views
    [HideInInspector]
    public int Switch = 0;

    private float yVelocity = 0.0f;
    private float xVelocity = 0.0f;

    [SerializeField]
    private float rotationDamping;
    [SerializeField]
    private float heightDamping;
    private float temDistance;

    public MotionBlur cameraMotionBlur;
    #endregion

    #region MONO_BEHAVIOUR
    void Start()
    {
        temDistance = distance;
    }
    public void OnEnable()
    {
        // The flag is consumed once here: it is cleared on enable and the motion blur is switched
        // off.
        if (GlobalConstant.isPowerShifting)
        {
            GlobalConstant.isPowerShifting = false;
            cameraMotionBlur.enabled = false;
        }
    }

    void FixedUpdate()
    {
        if (GlobalConstant.isGameOver)
            return;

        #region SMOOTH FOLLOW TO TARGET

        // Only the target's yaw is followed; the pitch comes from LookAt below.
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        //interpreting between Angles and Height to wantedAngle And WantedHeight
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        // This direction points behind the target along the smoothed yaw.
        Vector3 dir = currentRotation * -Vector3.forward;

        // Shorten the distance when something blocks the line of sight
        float adjustedDistance = AdjustLineOfSight(target.position + new Vector3(0, height, 0), dir);

        // The raycast and horizontal offset use the target's unsmoothed height, and the next line
        // then replaces y with the lerped height.
        transform.position = target.position + new Vector3(0, height, 0) + (dir * adjustedDistance);
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // The camera aims at the target's pivot, not at the raised point the ray starts from.
        transform.LookAt(target);

        if (GlobalConstant.isHeliBoostOn)
        {
            cameraMotionBlur.enabled = true;
        }
        else
        {
            cameraMotionBlur.enabled = false;
        }

        #endregion

    }

    private float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        RaycastHit hit;
        // With the default mask of 0 the ray hits nothing, so the full distance is used until
        // layers are assigned.
        if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
        {
            return hit.distance;
        }
        else
        {
            return distance;
        }
    }

    #endregion
}
