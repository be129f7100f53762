/*
 * Relays trigger hits from a child collider. A power-up gets a MorePower message sent up its
 * hierarchy, and tiny fish set the parent PlayerControl's willEat flag, which plays the eat
 * animation.
 */
using UnityEngine;

public class PlayerCollider : MonoBehaviour
{
	PlayerControl pc;
	Camera2D c2d;
	public AudioClip clipOuch;
	public AudioClip clipElectro;


	// Use this for initialization
	void Start ()
	{
		pc = transform.parent.GetComponent<PlayerControl>();
		c2d = Camera.main.GetComponent<Camera2D>();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "PowerUp")
		{
			other.SendMessageUpwards("MorePower", SendMessageOptions.DontRequireReceiver);
		}
		if (other.tag == "TinyFishes")
		{
			pc.willEat = true;
		}
	}
}
