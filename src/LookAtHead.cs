using UnityEngine;

/// <summary>
/// Keeps this object turned toward target every frame.
/// </summary>
public class LookAtHead : MonoBehaviour
{
    public Transform target;
    void Start()
    {
        
    }
    void Update()
    {
        transform.LookAt(target);
    }   
}
