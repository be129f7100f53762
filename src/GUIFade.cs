/*
 * Pulses the alpha of the GUIText's font material in an endless loop. timeLeft runs from
 * fadeDuration down to minus fadeDuration, fading in while positive and out while negative, then
 * starts over.
 */
using UnityEngine;

public class GUIFade : MonoBehaviour {
	public float fadeDuration = 2f;
	float timeLeft;
	float origRed;
	float origGreen;
	float origBlue;


	void Start(){
		timeLeft = fadeDuration;
		origBlue = guiText.font.material.color.b;
		origGreen = guiText.font.material.color.g;
		origRed = guiText.font.material.color.r;
		guiText.font.material.color = new Color(origRed,origGreen,origBlue,0);
	}

	void Update(){
		OnFade();
	}
	
	void Fade(bool fadeIn){
		if (fadeIn) {
			// While positive, timeLeft / fadeDuration falls from 1 to 0, so opacity rises from 0
			// to 1.
			float alpha = timeLeft/fadeDuration;
			
			if(alpha>1.0f){
				alpha = 1.0f;
			}
			guiText.font.material.color = new Color(origRed,origGreen,origBlue,1-alpha);
		} else {
			// Dividing by -fadeDuration makes alpha grow from 0 to 1 below zero: with a duration
			// of 2 and timeLeft at -0.5, opacity is 1 - 0.25 = 0.75.
			float alpha = timeLeft/-fadeDuration;
			
			if(alpha<0.0f){
				alpha = 0.0f;
			}
			guiText.font.material.color = new Color(origRed,origGreen,origBlue,1-alpha);
		}

	}

	void OnFade()
	{
		if (timeLeft > 0.0f) {
			Fade (true);
		}	else if (timeLeft > -fadeDuration) {
			Fade (false);
		}
		
		
		if (timeLeft < -fadeDuration) {
			timeLeft = fadeDuration;
		}
		
		timeLeft -= Time.deltaTime;

	}
}
