/*
 * Shows the gt text for timeDelay seconds each time the component is enabled or sent OnEnable,
 * bobbing it on a sine wave, then hides it and resets its position.
 */
using UnityEngine;

public class TextTransition : MonoBehaviour
{
	public GUIText gt;

	protected float angle;
	bool isDisabled;
	
	public float maxUpDown = 1;
	public float speed = 1;
	/// <summary>
	/// Degree-to-radian factor, since angle is kept in degrees.
	/// </summary>
	protected float toRadians = 2 * Mathf.PI / 360;

	public float timeDelay = 2.0f;

	float currentTime;

	void Start ()
	{
		gt.gameObject.SetActive(false);
		gt.transform.position = new Vector3(0, 0.5f);
	}

	void Update()
	{
		OnMove();
		OnTimer();
	}
	
	void OnMove()
	{
		if (isDisabled)
		{
			return;
		}
		angle += speed * Time.deltaTime;
		if (angle > 360)
		{
			angle -= 360;
		}

		// Only an x at or below 0.5 passes, and the write sets x to 0.5, so the position updates
		// every frame.
		if (gt.transform.position.x <= 0.5f)
		{
			gt.transform.position = new Vector3(0.5f, maxUpDown * Mathf.Sin(angle * toRadians),0);
		}
	}

	void OnTimer()
	{
		if (isDisabled)
		{
			return;
		}
		if (Time.time > currentTime)
		{
			OnDisable();
		}
	}

	void OnEnable()
	{
		isDisabled = false;
		gt.gameObject.SetActive(true);
		currentTime = Time.time + timeDelay;
	}

	void OnDisable()
	{
		angle = 0;
		isDisabled = true;
		gt.transform.position = new Vector3(0, 0);
		gt.gameObject.SetActive(false);
	}
}
