/*
 * Builds the end-of-run screen. OnRestartGUI runs once: it shows an interstitial ad, activates the
 * overlay, buttons and score, hides input, and writes the distance reached. After that,
 * OnTransition slides the buttons up and the score down every frame until they pass their
 * thresholds.
 */
using UnityEngine;

public class RestartGame : MonoBehaviour {
	public GUITexture overlay;
	public GUIText exitBut;
	public GUIText restartBut;
	public GUITexture shopBut;
	public GUIText score;
	public GameObject input;
	public bool isRestart;
	Distance dis;
	
	// Use this for initialization
	void Start () {
		PlayAdsSDK.Initialize("YOUR_APP_ID","YOUR_APP_KEY");
	}
	
	// Update is called once per frame
	void Update () {
		OnTransition();
	}
	
	void OnRestartGUI()
	{
		// Repeated OnRestartGUI messages do nothing after the first.
		if(isRestart)
		{
			return;
		}
		PlayAdsSDK.ShowInterstitial(PlayAdsInterstitialType.NonRewarded);
		overlay.gameObject.SetActive(true);
		exitBut.gameObject.SetActive(true);
		restartBut.gameObject.SetActive(true);
		score.gameObject.SetActive(true);
		input.gameObject.SetActive(false);
		dis = (GameObject.Find("GUIDistance")).GetComponent<Distance>();
		// A distance of 123 reads "You reached" with "123 m" on the next line.
		score.text = "You reached\n " + dis.getDistance().ToString() +  " m";
		isRestart = true;
		
		
	}
	
	void OnTransition()
	{
		if(!isRestart)
		{
			return;
		}
		
		
		// Positions are in screen-relative units. Each element keeps moving while on the wrong
		// side of its threshold, so it ends slightly past it: exit rises at 0.3 per second,
		// restart and shop at 0.2, and the score falls to 0.6 at 0.4.
		if(exitBut.transform.position.y <= 0.1f)
		{
			exitBut.transform.Translate(0 , 0.3f * Time.deltaTime ,0);
		}
		
		if(restartBut.transform.position.y <= 0.1f)
		{
			restartBut.transform.Translate(0 , 0.2f * Time.deltaTime ,0);
		}
		
		if(shopBut.transform.position.y <= 0.1f)
		{
			shopBut.transform.Translate(0 , 0.2f * Time.deltaTime ,0);
		}
		
		if(score.transform.position.y >= 0.6f)
		{
			score.transform.Translate(0,-0.4f * Time.deltaTime,0);
		}
	}
	
}
