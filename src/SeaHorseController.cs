/*
 * Drives the player while it rides the seahorse, replacing PlayerControl's movement with a flap
 * scheme. A key press or touch sets didFlap in Update, and FixedUpdate applies gravity, the flap
 * and a speed cap, then tilts the body nose-down as it falls. SeaHorseTrigger hands over the
 * hidden obstacles through SetObstacles. After five obstacle hits, BackToNormal moves them back to
 * where the jellies stood, restores PlayerControl and disables this script.
 */
using UnityEngine;

public class SeaHorseController : MonoBehaviour 
{
	private CharacterController cc;
	private Vector3 velocity = Vector3.zero;

	public float maxSpeed = 5f;

	public float forwardSpeed = 1f;

	public Vector3 gravitiy;
	public Vector3 flapVelocity;

	bool didFlap;

	public int collidedCount;

	public int index;

	Camera2D c2d;

	PlayerControl pc;

	public GameObject[] oldObstacles;

	void Start ()
	{
		c2d = Camera.main.GetComponent<Camera2D>();
		pc = transform.GetComponent<PlayerControl>();
	}
	
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Space) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			didFlap = true;
		}

		BackToNormal();
	}

	void SetObstacles(GameObject[] obs)
	{
		oldObstacles = obs;
	}

	void FixedUpdate()
	{
		velocity.x = forwardSpeed;

		velocity += gravitiy * Time.deltaTime;

		if (didFlap)
		{
			didFlap = false;
			// Cancelling any fall first makes every flap give the same lift.
			if (velocity.y < 0)
				velocity.y = 0;
			velocity += flapVelocity;
		}

		// Caps the whole vector, so a large flap also reduces forward speed whenever the total
		// would pass maxSpeed.
		velocity = Vector3.ClampMagnitude(velocity, maxSpeed);

		transform.position += velocity * Time.deltaTime;

		float angle = 0;

		if (velocity.y < 0)
		{
			// Example: with maxSpeed 5 and a y velocity of -2.5, the tilt is -22.5 degrees.
			angle = Mathf.Lerp(0, -45, -velocity.y / maxSpeed);
		}
		transform.rotation = Quaternion.Euler(0, 0, angle);

	}

	void BackToNormal()
	{
		if (collidedCount >= 5)
		{
			collidedCount = 0;
			index = 0;
			pc.enabled = true;
			pc.isRide = false;
			transform.localScale = new Vector3(1, 1, 1);


			foreach (GameObject j in GameObject.FindGameObjectsWithTag("Obstacle"))
			{
				// Assumes as many stored obstacles as jellies.
				oldObstacles[index].SetActive(true);
				oldObstacles[index].transform.position = j.transform.position;
				index++;
				Destroy(j);
			}
			this.enabled = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Obstacle")
		{
			collidedCount ++;
		}
	}
}
