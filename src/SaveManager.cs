/*
 * Saves and shows run results. SaveGame finds Distance and EatenFish on first use and writes both
 * values to PlayerPrefs. LoadGame shows the stored distance on the DistanceTable TextMesh found in
 * Start.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour {
	public Distance dis;
	public EatenFish ef;
	TextMesh tm;
	
	// Use this for initialization
	void Start () {
		tm = (GameObject.Find ("DistanceTable")).GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SaveGame() {
		if(!dis)
		{
			dis = (GameObject.Find("GUIDistance")).GetComponent<Distance>();
		}
		if(!ef)
		{
			ef = (GameObject.FindWithTag("GameController")).GetComponent<EatenFish>();
		}
		PlayerPrefs.SetInt("Distance", dis.getDistance());
		PlayerPrefs.SetInt("TinyFish",ef.GetEaten());
	}
	
	public void LoadGame() {
		// GetInt returns 0 for a missing key, so before any save this reads 0 m.
		tm.text = "Last Score:\n" + PlayerPrefs.GetInt("Distance").ToString() +  " m";
	}
}
