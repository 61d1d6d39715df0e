/*
 * Eases the camera toward a target's position and rotation each frame. With speed 1 at 60 fps it
 * closes about 1.7% of the remaining gap per frame, so it slows as it nears the target.
 */
using UnityEngine;

public class MainMenuCamera : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float speed = 1.0f;

    public bool IsFirstSceneCam;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, target.position,
            Time.deltaTime * speed);
        transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, 
            Time.deltaTime * speed);
    }
}
