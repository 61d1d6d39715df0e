/*
 * Moves a cloud left at a random fixed speed; past local x -15 it has the Env object spawn a
 * replacement, then destroys itself.
 */
using UnityEngine;
using System;

public class CloudScript : MonoBehaviour {
	private float velocityValue;

	// Use this for initialization
	void Start () {
        velocityValue = UnityEngine.Random.Range(-3f, 0f);
    }
	
	void FixedUpdate () {
        GetComponent<Rigidbody2D>().velocity = new Vector3(velocityValue, 0f);

        if (transform.localPosition.x <= -15)
        {
            GameObject.Find("Env").GetComponent<EnvironmentScript>().CreateClouds();
            Destroy(gameObject);
        }
    }
}
