using UnityEngine;

public class WidthResize : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ResizeWidth (); // Call Resize the Render to fit the Screen
	}
	
    private void ResizeWidth()
    {
		SpriteRenderer SR = GetComponent<SpriteRenderer> ();
        
        // If there is no render detected, SR is null, then quit it
        if (SR == null)
        {
            return;
        }
        
        // Resetting first means y and z stay at 1 and only x is fitted to the screen.
        transform.localScale = new Vector3(1, 1, 1);
        
        // Get sprite width
        float spriteWidth = SR.sprite.bounds.size.x;

        // Determine the width and hight of the screen in a world unit
        float worldScreenHeight = Camera.main.orthographicSize * 2f;
        // For example, a size of 5 at 1920x1080 gives 10 / 1080 * 1920, about 17.8 world units
        // wide.
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

        // Scale the width
        Vector3 scaleWidth = transform.localScale;
        // Only x changes, so the sprite fills the screen width and keeps its native height.
        scaleWidth.x = worldScreenWidth / spriteWidth;
       
		transform.localScale = scaleWidth;
    }
}
