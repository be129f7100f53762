/*
 * On Start, spawns spawnQuantity power-ups chosen at random from powerObject at random spots ahead
 * of the player and keeps them in iPower. OnClear destroys those within 25 units of the player,
 * and OnClearAll destroys all of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUpManager : MonoBehaviour {
	public List<GameObject> powerObject;
	public List<GameObject> iPower;
	public float range;
	public Transform player;
	public float _x, _y;
	public Vector2 powerPos = Vector2.zero;
	public float maxX = 250;
	public int spawnQuantity = 1;
	// Use this for initialization
	void Start () {

		if(!player)
		{
			player = (GameObject.FindWithTag("Player")).transform;
		}
		OnInstantiate();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnInstantiate()
	{
		// Makes spawnQuantity objects; the default of 1 spawns one.
		for(int i = 0; i < spawnQuantity; i++)
		{

			// Arguments are evaluated left to right, so OnObstacleChoose sets powerPos before the
			// Vector3 reads it.
			iPower.Add(Instantiate(OnObstacleChoose(),new Vector3(powerPos.x,powerPos.y,0),Quaternion.Euler(new Vector3(90,180,0)))as GameObject);
		}
	}
	
	
	GameObject OnObstacleChoose()
	{
		// The integer Range excludes its maximum, so the index stays in the list. An empty list
		// leaves index 0 out of range.
		int i = Random.Range(0,powerObject.Count);
		GameObject g = powerObject[i];
		
		
		// x is 50 to 249 ahead of the player and y is 3 to 24: with the player at x 100, spawns
		// land between 150 and 349.
		_x = Random.Range(50,250);
		_y = Random.Range(3,25);
		powerPos = new Vector2(player.position.x + _x,_y);
		return g;
	}

	void OnClear()
	{
		if(iPower.Count == 0)
		{
			return;
		}
		// ToArray iterates a copy, so removing from iPower inside the loop is allowed.
		foreach(GameObject g in iPower.ToArray())
		{
			range = Vector3.Distance(g.transform.position,player.position);
			
			if (range < 25)
			{
				Destroy(g);
				iPower.Remove(g);
				// Destroy is deferred, so g's name can still be read for the log.
				Debug.Log ("Destroyed GameObject " + g.name);
			}
		}
		
				
	}
	void OnClearAll()
	{
		if(iPower.Count == 0)
		{
			return;
		}
		foreach(GameObject g in iPower.ToArray())
		{
			Destroy (g);
			iPower.Remove(g);
		}
	}
}
