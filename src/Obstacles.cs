/*
 * Spawns spawnQuantity obstacles once at start, each a random prefab from obObject placed ahead of
 * the player. OnObstacleChoose picks the prefab and, keyed on its name, stores a spawn point in
 * obPos, which OnInstantiate reads right after the call. The instances are kept in iObject, which
 * OnClear and OnClearAll destroy from.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class Obstacles : MonoBehaviour
{
	public List<GameObject> obObject;

	public List<GameObject> powerUpObject;

	Vector2 obPos = Vector2.zero;

	public List<GameObject> iObject;

	public List<GameObject> iPowerUp;

	public float maxX = 250f;

	public int spawnQuantity = 3;

	private float range;

	private Transform player;

	private float _x;

	private float _y;

	// Use this for initialization
	void Start () 
	{
		if (!player)
		{
			player = GameObject.FindWithTag("Player").transform;
		}
		OnInstantiate();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Spawns spawnQuantity obstacles.
	/// </summary>
	void OnInstantiate()
	{
		for (int i = 0; i < spawnQuantity; i++)
		{
			// Arguments evaluate left to right, so OnObstacleChoose sets obPos before the Vector3
			// reads it.
			iObject.Add(Instantiate(OnObstacleChoose(), new Vector3(obPos.x,obPos.y,0),Quaternion.identity) as GameObject);
		}
	}

	GameObject OnObstacleChoose()
	{
		int i = Random.Range(0, obObject.Count);
		GameObject go = obObject[i];
		switch (go.name)
		{
			case "Rock":
				// Integer Range excludes its upper bound: x offsets run from 50 to 249, and _y is
				// 0 or 1, mapped to a low height of 3 or a high one of 25.
				_x = Random.Range(50, 250);
				_y = Random.Range(0, 2);

				if (_y == 0)
				{
					_y = 3;
				}
				if (_y == 1)
				{
					_y = 25;
				}

				break;
			case "Stream":
				_x = Random.Range(50, 250);
				_y = Random.Range(3, 25);
				break;
			case "FleshPlant":
				_x = Random.Range(50, 250);
				_y = 3;
				break;
            case "PufferFish":
                _x = Random.Range(50, 250);
                _y = Random.Range(3, 25);
                break;
		}
		// The offset is taken from the player's x at spawn time; a prefab name with no case keeps
		// the previous _x and _y.
		obPos = new Vector2(player.position.x + _x, _y);
		return go;
	}

	/// <summary>
	/// Destroys the obstacles within 25 units of the player and removes them from the list.
	/// </summary>
	void OnClear()
	{
		if (iObject.Count == 0)
		{
			return;
		}

		// ToArray iterates a copy, so items can be removed from iObject inside the loop.
		foreach (GameObject go in iObject.ToArray())
		{
			range = Vector3.Distance(go.transform.position, player.position);
			if (range < 25)
			{
				Destroy(go);
				iObject.Remove(go);
				Debug.Log("Destroyed GameObject " + go.name);
			}
		}
	}

	void OnClearAll()
	{
		if (iObject.Count == 0)
		{
			return;
		}

		foreach (GameObject go in iObject.ToArray())
		{
			Destroy(go);
			iObject.Remove(go);
		}
	}
}
