/*
 * Starts whiteScreen fully transparent, then FadeIn fades it to opaque and hides controller, while
 * FadeOut fades it back and shows controller again.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInFadeOut : MonoBehaviour {
    public Image whiteScreen;
    public GameObject controller;
    void Start () {
	 whiteScreen.canvasRenderer.SetAlpha(0.0f);
     
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void FadeIn()
    {
        // The fade length scales with the last frame time, so at 60 fps it is 50 × 1/60 ≈ 0.83
        // seconds.
        whiteScreen.CrossFadeAlpha(1.0f, 50*Time.deltaTime, false);
        controller.SetActive(false);
    }
    public void FadeOut()
    {
        whiteScreen.CrossFadeAlpha(0.0f, 50 * Time.deltaTime, false);
        controller.SetActive(true);
    }
}
