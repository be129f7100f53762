/*
 * Spins the object speed degrees about y every frame, so its rate follows the frame rate.
 */
using UnityEngine;

public class Rotate : MonoBehaviour 
{
	public float speed = 2f;

	void Update () 
	{
		OnRotate();
	}

	void OnRotate()
	{
		transform.Rotate(new Vector3(0,speed,0));
	}
}
