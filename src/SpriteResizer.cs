using UnityEngine;

public class SpriteResizer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Resize (); // Call Resize the Render to fit the Screen
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void Resize()
	{
		SpriteRenderer SR = GetComponent<SpriteRenderer> ();

		// If there is no render detected, SR is null, then quit it
		if (SR == null)
		{
			return;
		}

		// Resetting first makes the result independent of any scale set in the editor.
		transform.localScale = new Vector3 (1, 1, 1);
		
		// Get sprite width and hight
		float spriteWidth = SR.sprite.bounds.size.x;
		float spriteHeight = SR.sprite.bounds.size.y;

		// Determine the width and hight of the screen in a world unit
		float worldScreenHeight = Camera.main.orthographicSize * 2f;
		// The width comes from the aspect ratio: 10 units high at 1920x1080 gives 10 / 1080 *
		// 1920, about 17.8 units wide.
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

		// Scale the width and hight
		Vector3 scaleWidthAndHeight = transform.localScale;
		// The axes are scaled independently, so the sprite stretches to fill the screen rather
		// than keeping its own aspect.
		scaleWidthAndHeight.x = worldScreenWidth / spriteWidth;
		scaleWidthAndHeight.y = worldScreenHeight / spriteHeight;

		transform.localScale = scaleWidthAndHeight;
	}
}
