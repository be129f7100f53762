/*
 * Moves the player fish each frame through a CharacterController and chooses its sprite animation.
 * While isMoveUp is held, hoverPower is added to velocity; otherwise it is subtracted, vertical
 * velocity is clamped, and the body tilts toward plus or minus m_MaxAngle. Collision and eat
 * flags, set here or by PlayerCollider, pick a one-shot animation that ResetAnim clears after a
 * second. OnInvulnerable grants a short speed boost on layer 10 while the sprite blinks.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour
{
	public float speed = 3;
	public float minHeight = 0.0f;
	public float maxHeight = 10;
	public Vector3 velocity = Vector3.zero;
	public bool isMoveUp;
	public bool willEat;
	public bool hasCollided;
	public bool isShocked;
	public bool hasReachedBorder;
	public bool isDisable;
	public bool didCollide;
	public bool isRide;
	/// <summary>
	/// Static and shared by every PlayerControl; OnInvulnerable clears it and DoVulnerable restores
	/// it about 2.2 seconds later.
	/// </summary>
	public static bool isVulnerable = true;
	/// <summary>
	/// Static; Start resets it to false so a reloaded scene begins with the game not over.
	/// </summary>
	public static bool isGameOver;
	public Vector3 hoverPower;

	public CharacterController cc;

	public float maxSpeed = 5f;

	public Vector3 movement = Vector3.zero;

	float m_Angle;
	/// <summary>
	/// Tilt limit in degrees; Start adds the starting y rotation to it.
	/// </summary>
	float m_MaxAngle = 25;
	float m_SmoothValue = 3;

	/// <summary>
	/// The x from the last frame the fish moved; OnMove compares against it to switch the bubble
	/// trail.
	/// </summary>
	float oldX;

	GameObject bubbles;

	public AudioClip clipOuch;

	public SpriteControl sp;
	SeaHorseController sc;

	LevelManager lm;

	Camera2D c2d;


	void Start ()
	{
		isGameOver = false;
		foreach (Transform t in transform)
		{
			if (t.name == "Bubbles")
			{
				bubbles = t.gameObject;
			}
		}
		// bubbles stays null when no child has exactly this name, and OnMove then skips the trail.
		if (!bubbles)
		{
			Debug.Log("There is no particle effect attached to the player." + "It mus have the name Bubbles");
		}
		oldX = transform.position.x;
		OnCurrentSpriteControl();
		cc = GetComponent<CharacterController>();
		c2d = Camera.main.GetComponent<Camera2D>();

		sc = transform.GetComponent<SeaHorseController>();
		lm = Camera.main.GetComponentInChildren<LevelManager>();

		#region Rotation
		m_Angle = transform.rotation.eulerAngles.y;
		m_MaxAngle += m_Angle;
		#endregion
	}

	/// <summary>
	/// Takes the SpriteControl from an enabled child renderer named Goldfish, Seahorse or
	/// Pufferfish. If several are enabled the last one found wins; if none are, sp stays unset.
	/// </summary>
	void OnCurrentSpriteControl()
	{

		MeshRenderer[] mr = GetComponentsInChildren<MeshRenderer>();

		foreach (MeshRenderer m in mr)
		{
			if (m.enabled)
			{
				switch (m.name)
				{
					case "Goldfish":
					Debug.Log("Currently Active Sprite:" + m.name);
					sp = m.gameObject.GetComponent<SpriteControl>();
					break;

					case "Seahorse":
					Debug.Log("Currently Active Sprite:" + m.name);
					sp = m.gameObject.GetComponent<SpriteControl>();
					break;

					case "Pufferfish":
					Debug.Log("Currently Active Sprite:" + m.name);
					sp = m.gameObject.GetComponent<SpriteControl>();
					break;
				}


			}
		}
	}

	void Update ()
	{
		if (PauseGame.isPause)
		{
			return;
		}
		// Animation runs before the isDisable check, so the sprite keeps updating even on frames
		// that skip movement.
		OnAnim();
		if (isDisable) { return; }
		OnMove();
		OnHover();
		OnGround();
		OnRotate();
		// Velocity is scaled by speed, so the x of 1 set in OnMove gives a forward speed of speed
		// units per second.
		cc.Move(velocity * speed * Time.deltaTime);
	}

	/// <summary>
	/// True while rising and false while sinking; OnRotate uses it to pick the tilt direction.
	/// </summary>
	private bool dir = true;

	void OnGround()
	{
		if (isMoveUp)
		{
			return;
		}
		if (dir == true)
		{
			dir = false;
		}
		// Subtracting the hover vector makes the fish sink. The clamp to -3 to 3 runs only on
		// frames without input, since OnHover adds without one.
		velocity -= hoverPower;
		if (velocity.y > 3)
		{
			velocity.y = 3;
		}
		if (velocity.y < -3)
		{
			velocity.y = -3;
		}
	}

	void OnHover()
	{
		if (!isMoveUp)
		{
			return;
		}
		if (dir == false)
		{
			dir = true;
		}

		velocity += hoverPower;
	}

	void OnMove()
	{
		velocity.x = 1;
		velocity.z = 0;
		if (bubbles)
		{
			float newX = transform.position.x;
			// An unchanged x means the controller did not advance, so the trail is hidden until
			// the fish moves again.
			if (newX == oldX)
			{
				bubbles.SetActive(false);
			}
			else
			{
				bubbles.SetActive(true);
				oldX = newX;
			}
		}
	}

	void OnRotate()
	{
		float dir1 = dir == true ? 1 : -1;
		// Lerp eases the angle toward the target: with a smooth value of 3 at 60 frames per
		// second, each frame closes about 5 percent of the gap.
		m_Angle = Mathf.Lerp(m_Angle, m_MaxAngle * dir1, Time.deltaTime * m_SmoothValue);

		// Only z is kept, so the fish tilts in the 2D plane and the x and y of the current
		// rotation are dropped.
		Vector3 finalRotation = transform.rotation.eulerAngles;
		finalRotation.x = 0;
		finalRotation.y = 0;
		finalRotation.z = m_Angle;
		transform.rotation = Quaternion.Euler(finalRotation);
	}

	void OnAnim()
	{
		// Each frame calls the idle animation first, then one SetAnimation for each set flag in
		// this order, so with several flags set the riding call is made last.
		sp.SetAnimation(SpriteControl.AnimationType.stayRight);

		if (hasCollided)
		{
			sp.looping = false;
			sp.SetAnimation(SpriteControl.AnimationType.attackRight);
			// A new ResetAnim coroutine starts on every frame the flag stays set, so the flags
			// clear about one second after the first of those frames.
			StartCoroutine(ResetAnim());
		}
		if (isShocked)
		{
			sp.looping = false;
			sp.SetAnimation(SpriteControl.AnimationType.runStopLeft);
			StartCoroutine(ResetAnim());
		}
		if (willEat)
		{
			sp.looping = false;
			sp.SetAnimation(SpriteControl.AnimationType.jumpRight);
			StartCoroutine(ResetAnim());
		}
		if (isGameOver)
		{
			sp.looping = false;
			sp.SetAnimation(SpriteControl.AnimationType.jumpLeft);
		}

		if (isRide)
		{
			sp.SetAnimation(SpriteControl.AnimationType.goLeft);
		}
	}

	private void Cancel() { isMoveUp = false; }

	/// <summary>
	/// The boost, layer 10 and vulnerability are undone at the end of DoVulnerable; setting
	/// hasCollided also plays the hit animation.
	/// </summary>
	void OnInvulnerable()
	{
		isVulnerable = false;
		speed += 20;
		gameObject.layer = 10;

		hasCollided = true;


		StartCoroutine(DoVulnerable());
	}

	/// <summary>
	/// Unity calls this when the component is disabled, as SeaHorseTrigger and SeaHorseController
	/// do, so the flag mirrors the enabled state.
	/// </summary>
	public void OnDisable()
	{
		isDisable = true;
	}

	public void OnEnable()
	{
		isDisable = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "TinyFishes")
		{
			other.SendMessageUpwards("GetEaten", SendMessageOptions.DontRequireReceiver);
		}
		// A trigger only marks the collision; OnCollisionEnter below also plays the hit sound and
		// animation.
		if (other.tag == "Obstacle")
		{
			didCollide = true;
		}
		if (other.tag == "SeaHorse")
		{
			isRide = true;
			sc.enabled = true;
			transform.localScale = new Vector3(2, 2, 2);
		}
	}
	void OnCollisionEnter(Collision other)
	{
		Debug.Log("JUST COLLIDEED");
		if (other.gameObject.tag == "Obstacle")
		{
			didCollide = true;
			Debug.Log("JUST COLLIDEED");
			AudioSource.PlayClipAtPoint(clipOuch, transform.position, 1f);
			hasCollided = true;
		}
	}
	public bool getCollide()
	{
		return didCollide;
	}

	IEnumerator DoVulnerable()
	{
		// Blinks the Goldfish child every 0.2 seconds through eleven waits; speed drops back after
		// 2 seconds and vulnerability returns at 2.2.
		Renderer fishRenderer = transform.FindChild("Goldfish").renderer;

		fishRenderer.enabled = false;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = true;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = false;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = true;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = false;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = true;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = false;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = true;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = false;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = true;
		// Takes back the 20 added in OnInvulnerable, so speed changes made elsewhere in between
		// are kept.
		speed -= 20;
		yield return new WaitForSeconds(0.2f);
		fishRenderer.enabled = false;
		yield return new WaitForSeconds(0.2f);
		gameObject.layer = 0;
		fishRenderer.enabled = true;
		isVulnerable = true;
	}

	/// <summary>
	/// isGameOver and isRide are left as they are, so their animations persist past this reset.
	/// </summary>
	IEnumerator ResetAnim()
	{
		yield return new WaitForSeconds(1);
		hasCollided = false;
		willEat = false;
		isShocked = false;
		sp.looping = true;
	}
}
