using UnityEngine;

public class Test : MonoBehaviour 
{
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	/// <summary>
	/// Logs every collision this object receives.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		Debug.Log("COL ENTERED");
	}
}
