using UnityEngine;

public class HeightResize : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ResizeHeight (); // Call Resize the Render to fit the Screen
	}
	
    private void ResizeHeight()
    {
        SpriteRenderer SR = GetComponent<SpriteRenderer> ();
        
        // If there is no render detected, SR is null, then quit it
        if (SR == null)
        {
            return;
        }
        
        // The scale is reset to one so that x and z stay at 1 and only y is fitted.
        transform.localScale = new Vector3(1, 1, 1);
        
        // Get sprite hight
        float spriteHeight = SR.sprite.bounds.size.y;
        
        // Determine the hight of the screen in a world unit
        float worldScreenHeight = Camera.main.orthographicSize * 2f;

        // Scale the hight
        Vector3 scaleHeight = transform.localScale;
        // For example, an orthographic size of 5 gives a screen 10 units high, so a 2-unit sprite
        // gets a y scale of 5.
        scaleHeight.y = worldScreenHeight / spriteHeight;

        transform.localScale = scaleHeight;
    }
}
