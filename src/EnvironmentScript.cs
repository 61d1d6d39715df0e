/*
 * Spawns six clouds at start and one more for each CreateClouds call, each at x 15 and a height
 * from 2 to 4.
 */
using UnityEngine;
using System;

public class EnvironmentScript : MonoBehaviour {

    public GameObject[] clouds;

    // Use this for initialization
    void Start () {
        for (int i = 0; i < 6; i++)
            CreateClouds();
    }

    public void CreateClouds()
    {
        // Integer Range excludes its upper bound of 6, so the index is 0 to 5.
        var whichCloud = UnityEngine.Random.Range(0, 6);
        Instantiate(clouds[whichCloud], new Vector3(15f, UnityEngine.Random.Range(2f, 4f), 0), Quaternion.identity);
    }
}
