/*
 * Gives the object a random starting rotation, limited to the axes enabled in rotation, then moves
 * it every frame along its own local axis at speed units per second.
 */
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour 
{
	//Parameters
	public float speed = 30f;
	
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;
	
	//Other
	Vector3 dir;

	//Initialization
	void Start () 
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		// Each random angle is multiplied by the matching rotation component, so (0,0,1)
		// randomizes only the z angle and leaves x and y at zero.
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}

	//Update
	void Update () 
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
