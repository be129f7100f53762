/*
 * Clicking this object plays the exit clip at its position, if one is set, then quits.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {
	public AudioClip clipExit;
	
	
	private void OnMouseDown()
	{
		if(clipExit)
		{
			AudioSource.PlayClipAtPoint(clipExit,transform.position,1.0f);
		}


		Debug.Log ("EXITING GAME");
		Application.Quit();
	}
}
