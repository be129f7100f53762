/*
 * Restarts the game when the mouse is released on this object. It plays a click, shows bubbles,
 * waits one second, plays the bubble clip and hides the overlay and stripes. It then has
 * SceneFader fade to scene 1 after 0.5 s. Start replaces both component references with the ones
 * found on the GameController-tagged object.
 */
using UnityEngine;
using System.Collections;

public class RestartButton : MonoBehaviour {
	public RestartGame rg;
	public AudioClip clipClick;
	public GameObject bubbles;
	public GUITexture overlay;
	public AudioClip clipBubbles;
	
	public GUITexture stripeBot;
	public GUITexture stripeTop;
	public SceneFader sf;
	
	// Use this for initialization
	void Start () {
		rg = (GameObject.FindWithTag("GameController")).GetComponent<RestartGame>();
		sf = (GameObject.FindWithTag ("GameController")).GetComponent<SceneFader>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	

	void OnMouseDown()
	{
	
	}
	
	void OnMouseHover()
	{
		
	}
	
	void OnMouseUp()
	{
	
		if(clipClick)
		{
			AudioSource.PlayClipAtPoint(clipClick,transform.position,1.0f);
		}

		StartCoroutine(WaitBeforeGo());
	
	}
	
	IEnumerator WaitBeforeGo()
	{
		bubbles.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		AudioSource.PlayClipAtPoint(clipBubbles,transform.position,1.0f);
		overlay.enabled = false;
		stripeBot.enabled = false;
		stripeTop.enabled = false;
		// SwitchScene checks the index, then starts the fade after the given delay.
		sf.SwitchScene(1,0.5f);
		Debug.Log ("Restarting");
	}
}
