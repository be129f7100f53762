/*
 * A recycling trigger. Each collider that enters is pushed forward along x by its box width times
 * a per-kind multiplier. Some kinds also get a new random height, a rotation or a reset message.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {
	public bool isUpperTrigger;
	int numbBGPanels = 4;
	float posMin = 45;
	float posMax = -5;
	float posUpMin = 55;
	float posUpMax = 100;
	public List<GameObject> obstacles;


	private void Unregister(string what)
	{
		if(what== "pufferfish")
		{
			Debug.Log("A Pufferfish has just blown up himself");
		}
	}

	void OnTriggerEnter(Collider collider){
		// The cast needs a BoxCollider, so any other collider type throws here.
		float objectWidth = ((BoxCollider)collider).size.x;
		Vector3 pos = collider.transform.position;

		if(collider.tag == "TinyFishes")
		{
			// Destroy takes effect at the end of the frame, so the repositioning below still runs
			// on this object.
			Destroy (collider.gameObject);
		}
		
		
		if(collider.tag == "PowerUp")
		{
			numbBGPanels = 500;
			pos.y = Random.Range(5,25);
		}
		
		if(collider.tag == "SeaHorse")
		{
			numbBGPanels = 500;
			collider.SendMessage("OnResetOrigin",SendMessageOptions.DontRequireReceiver);
		}
		
		if(collider.tag == "Obstacle")
		{
			// Names are compared exactly and each check runs on its own, so Rock and rock get
			// different multipliers.
			if(collider.name == "Rock")
			{
				numbBGPanels = 30;
				collider.transform.rotation = Quaternion.Euler(0,0,Random.Range(0,360));
			}
			if(collider.name == "FallingRock")
			{
				numbBGPanels = 750;
				collider.GetComponentInChildren<Rock>().SendMessage("ResetPos",SendMessageOptions.DontRequireReceiver);
			}
			if(collider.name == "Plant")
			{
				numbBGPanels = 20;
			}
			if(collider.name == "Stream")
			{
				numbBGPanels = 50;
				pos.y = Random.Range(5,25);
			}
			if(collider.name == "PufferFish")
			{
				collider.transform.FindChild("Pufferfish").SendMessage("OnReturn",SendMessageOptions.DontRequireReceiver);
				numbBGPanels = 20;
				pos.y = Random.Range(5,35);
			}
			if(collider.name == "JellyFish(Clone)")
			{
				numbBGPanels = 120;
				pos.y = Random.Range(posMin,posMax);
			}
			if(collider.name == "neutralFish")
			{
				numbBGPanels = 50;
			}
			if(collider.name == "rock")
			{
				numbBGPanels = 250;
			}
		}
		// Example: a Rock of width 2 moves 2 * 30 = 60 units ahead.
		pos.x = pos.x + objectWidth * numbBGPanels;
		collider.transform.position = pos;
		// Resetting to the default of 4 keeps the next object from inheriting this multiplier.
		numbBGPanels = 4;
	}
}
