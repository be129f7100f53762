/*
 * Raises the player's speed in steps as distance grows, until speed reaches maxSpeed. Each step
 * shows the TextTransition message and pushes the next threshold further out.
 */
using UnityEngine;

public class SpeedUp : MonoBehaviour 
{
	TextTransition tt;
	PlayerControl pc;

	public Distance dis;

	public float maxSpeed = 50;

	public float speedIncrement = 2;

	public float speedUpDistance = 250;

	void Start()
	{
		tt = GameObject.FindWithTag("GameController").GetComponentInChildren<TextTransition>();
		pc = GameObject.FindWithTag("Player").GetComponent<PlayerControl>();
	}

	void FixedUpdate()
	{
		if (dis == null)
		{
			return;
		}
		// Fires only on a step where the distance is an exact multiple of speedUpDistance and at
		// least 99.
		if (dis.getDistance() % speedUpDistance == 0 && dis.getDistance() >= 99 && !OnMaxSpeedReached())
		{
			Debug.Log("Speeding Up");

			pc.speed = pc.speed + speedIncrement;
			tt.SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
			IncrementSpeedUpDistance();
		}
	}
	private void IncrementSpeedUpDistance()
	{
		// Example: after a step to speed 5, the threshold grows by 100, from 250 to 350.
		speedUpDistance += (pc.speed * 10 * 2);
	}
	private bool OnMaxSpeedReached()
	{
		if (pc.speed < maxSpeed)
		{
			return false;
		}
		else{ return true; }
	}
}
