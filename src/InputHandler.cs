using UnityEngine;

public class InputHandler : MonoBehaviour 
{
	PlayerControl pc;
	// Use this for initialization
	void Start ()
	{
		pc = GameObject.FindWithTag("Player").GetComponent<PlayerControl>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Rising lasts only while the press is held on this collider.
	/// </summary>
	void OnMouseDown()
	{
		pc.isMoveUp = true;
	}

	void OnMouseUp()
	{
		pc.isMoveUp = false;
	}
}
