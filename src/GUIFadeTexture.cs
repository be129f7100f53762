/*
 * Fades a GUITexture from clear to its original color over fadeDuration, and repeats this in a
 * loop. On start it also asks SceneFader to switch scenes and plays a sound once.
 */
using UnityEngine;

public class GUIFadeTexture : MonoBehaviour 
{
	private float timeLeft;
	private float origRed;
	private float origGreen;
	private float origBlue;
	
	public float fadeDuration = 2.0f;
	public SceneFader sf;
	public AudioClip clipWhoooosh;
	
	void Start () 
	{
		timeLeft = fadeDuration;		
		origBlue = guiTexture.color.b;
		origGreen = guiTexture.color.g;
		origRed = guiTexture.color.r;
		guiTexture.color = new Color (origRed, origGreen, origBlue, 0);
		sf.SwitchScene(1,6.0f);	
		AudioSource.PlayClipAtPoint(clipWhoooosh,transform.position,1.0f);
	}
	
	void Update () 
	{
		OnFade ();
	}
	
	void Fade(bool fadeIn)
	{
		if (fadeIn)//fade in
		{
			// When fadeDuration is 2 and timeLeft is 1.5, alpha is 0.25.
			float fadeAmount = timeLeft / fadeDuration;			
			if (fadeAmount > 1)
			{
				fadeAmount = 1;
			} 
			guiTexture.color = new Color (origRed, origGreen, origBlue, 1-fadeAmount);
		}
		else//fade out
		{
			float fadeAmount = timeLeft / -fadeDuration;			
			if (fadeAmount < 0)
			{
				fadeAmount = 0;
			} 
			guiTexture.color = new Color (origRed, origGreen, origBlue,1-fadeAmount);
		}
	}
	
	void OnFade()
	{
		if (timeLeft > 0)
		{
			Fade (true);
		}
		
		// timeLeft keeps falling to -fadeDuration while alpha is left alone, so each cycle lasts
		// twice fadeDuration before the fade starts again.
		if (timeLeft < -fadeDuration)
		{
			timeLeft = fadeDuration;
		}
		
		timeLeft -= Time.deltaTime;
	}
}
