/*
 * Forwards a click on this object's collider to GameStart.OnStart, which begins play.
 */
using UnityEngine;

public class InputStart : MonoBehaviour 
{
	GameStart gm;

	void Start ()
	{
		gm = GameObject.FindWithTag("GameController").GetComponent<GameStart>();
	}
	
	void OnMouseDown()
	{
		gm.OnStart();
	}
}
