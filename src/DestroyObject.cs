using UnityEngine;

public class DestroyObject : MonoBehaviour {

    public float time = 5;
	// Use this for initialization
	void Start () {
        // The object removes itself after time seconds, whatever else happens to it.
        Destroy(gameObject,time);
	}
}
