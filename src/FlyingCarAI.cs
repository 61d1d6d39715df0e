using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds no behaviour; attaching it changes nothing.
/// </summary>
public class FlyingCarAI : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
