/*
 * A touch-driven exit button. It shows a pressed texture when a touch begins on it and quits when
 * a touch ends on it. Every frame it also rescales itself to the screen's shape.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
	public Texture exitButtonPressed;
	public Texture originTexture;
	public float w;
	public float h;

	public float screenWidth;
	public float screenHeight;
	public float aspectRatio;

	public float scale;
	// Use this for initialization
	void Start () {
		originTexture = guiTexture.texture;
	}
	
	// Update is called once per frame
	void Update () {
		OnTouch();
		OnResolution();
	}

	void OnResolution()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		aspectRatio = screenWidth / screenHeight;
		
		w = guiTexture.pixelInset.width;
		h = guiTexture.pixelInset.height;
		
		float result = w / h;
		// Width follows the inset's aspect ratio divided by the screen's, and height stays 0.2: at
		// 1920x1080 with a 200x100 inset, x = 0.5 / 1.78 * 2 ≈ 0.56.
		transform.localScale = new Vector3(0.5f / aspectRatio * result,0.2f,0f);
	}

	void OnTouch ()
	{
		if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];

			if(touch.phase == TouchPhase.Began)
			{
				if(guiTexture.HitTest(touch.position))
				{
					guiTexture.texture = exitButtonPressed;
				}
				

			}
			if(touch.phase == TouchPhase.Ended)
			{
				// Any release restores the original texture, but only a release over the button
				// quits.
				guiTexture.texture = originTexture;
				if(guiTexture.HitTest(touch.position))
				{
					Application.Quit();
				}

			}
		}
	}
		
}
