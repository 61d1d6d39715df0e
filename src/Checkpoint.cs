using UnityEngine;
using System;

public class Checkpoint : MonoBehaviour
{
    public Action CheckpointActivated;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// This fires for any collider entering the trigger, with no filtering by tag or type.
    /// </summary>
    void OnTriggerEnter()
    {
        Debug.Log("Activate");
        // fire the event
        if (CheckpointActivated != null)
        {
            CheckpointActivated();
        }
    }
}
