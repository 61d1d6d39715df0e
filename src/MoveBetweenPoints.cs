using UnityEngine;

/// <summary>
/// Moves the object along its local x by 0.1 units each frame.
/// </summary>
public class MoveBetweenPoints : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.right * 0.1f);

        // At x of 4 or more, the backward step cancels that frame's forward step, so the object
        // holds at the edge.
        if (transform.position.x>=4)
        {
            transform.Translate(-Vector2.right * 0.1f);
        }
        if (transform.position.x == -4)
        {
            transform.Translate(Vector2.right * 0.1f);
        }
        
    }
}
