/*
 * Draws a full-screen texture tinted by currentColor. The tint starts white and fades to clear
 * when the scene opens. SwitchScene checks the index, waits the delay, then fades to white or
 * black and loads the scene once alpha reaches 0.95.
 */
using UnityEngine;
using System.Collections;

public class SceneFader : MonoBehaviour {
	public Texture2D texture;
	public float fadeSpeed = 2.0f;
	Rect screenRect;
	Color currentColor;
	int sceneIndex = 1;
	public bool isEnding;
	public bool whiteFadeOut;
	public bool isStarting = true;
	
	// Use this for initialization
	void Awake () {

		screenRect = new Rect(0, 0, Screen.width, Screen.height);
		currentColor = Color.white;
		
	}
	
	// Update is called once per frame
	void Update () {

		// Rebuilt each frame so the overlay follows resolution changes.
		screenRect = new Rect(0, 0, Screen.width, Screen.height);
		if(isStarting)
		{
			FadeIn();
		}
		if(isEnding)
		{
			FadeOut();
		}
	}
	
	void OnGUI()
	{
		if(isStarting || isEnding)
		{
			GUI.depth = 0;
			GUI.color = currentColor; 
			GUI.DrawTexture(screenRect,texture,ScaleMode.StretchToFill);
		}
	}
	
	
	void FadeIn()
	{
		// Lerp closes part of the gap each frame. At fadeSpeed 2 and 60 fps, t is about 0.033, so
		// alpha reaches 0.05 after about 88 frames, roughly 1.5 s.
		currentColor = Color.Lerp(currentColor, Color.clear, fadeSpeed * Time.deltaTime);
		// Lerp never quite reaches clear, so it snaps at 0.05 and stops drawing.
		if(currentColor.a <= 0.05f)
		{
			currentColor = Color.clear;
			isStarting = false;
		}
	}
	
	void FadeOut()
	{		

		
		if(whiteFadeOut)
		{
			currentColor = Color.Lerp(currentColor, Color.white, fadeSpeed * Time.deltaTime);
		}
		else
		{
			currentColor = Color.Lerp(currentColor, Color.black, fadeSpeed * Time.deltaTime);
		}
		if(currentColor.a >= 0.95f)
		{
			currentColor.a = 1.0f;
				Application.LoadLevel(sceneIndex);
		}
		
	}
	
	bool LevelCheck()
	{
		Debug.Log (Application.levelCount - 1);
		// Valid indices run from 0 to levelCount - 1: with three scenes, index 3 is rejected.
		if(sceneIndex > Application.levelCount - 1)
		{
			return false;
		}
		return true;
	}
	
	public void SwitchScene(int index, float delay)
	{
		sceneIndex = index;
		if(!LevelCheck())
		{
			Debug.LogError("Level not found! ");
			return;
		}
		StartCoroutine(Delay (delay));
		Debug.Log ("NEXT SCENE INDEX" + index);
		Debug.Log ("next level " + sceneIndex);
	}
	
	IEnumerator Delay(float delay)
	{
		yield return new WaitForSeconds(delay);
		isEnding = true;
		// Clearing isStarting stops any unfinished fade-in from pulling the color back toward
		// clear.
		isStarting = false;
	}
}
