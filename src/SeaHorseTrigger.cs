/*
 * Starts the seahorse ride. The object swims forward at 10 units per second while the player is
 * near. When the player touches it, it hides its sprite and looper and swaps every active obstacle
 * for a jelly at the same spot. It then passes the originals to the player's SeaHorseController
 * and disables PlayerControl 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SeaHorseTrigger : MonoBehaviour
{

	public Transform target;
	bool isMove;
	SpriteControl sp;

	Transform child;
	Transform childLooper;

	public GameObject jelly;

	public List<GameObject> iJelly;

	public GameObject[] allObstacles;

	public AudioClip clipHorse;

	SeaHorseController sc;



	void Start ()
	{
		target = GameObject.FindWithTag("Player").transform;
		sc = GameObject.FindWithTag("Player").GetComponent<SeaHorseController>();

		sp = GetComponentInChildren<SpriteControl>();

		child = transform.FindChild("SeaHorse");

		childLooper = transform.FindChild("Looper");
	}

	void Update ()
	{
		if (!isMove)
		{
			return;
		}

		transform.Translate(new Vector3(10 * Time.deltaTime, 0, 0));
	}

	void FixedUpdate()
	{
		// Both checks run every step: between 50 and 100 units the flag is set and then cleared,
		// so the net effect is motion only within 50 units.
		if (Vector3.Distance(transform.position,target.position) < 100)
		{
			isMove = true;
		}
		if (isMove && Vector3.Distance(transform.position,target.position) > 50)
		{
			isMove = false;
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			AudioSource.PlayClipAtPoint(clipHorse, transform.position, 1f);
			child.renderer.enabled = false;

			childLooper.gameObject.SetActive(false);

			// FindGameObjectsWithTag returns only active objects, so obstacles already hidden are
			// not swapped again.
			allObstacles = GameObject.FindGameObjectsWithTag("Obstacle");

			// SetObstacles stores this same array, which BackToNormal later reactivates in order.
			sc.SendMessage("SetObstacles", allObstacles, SendMessageOptions.DontRequireReceiver);

			foreach (GameObject o in allObstacles)
			{
				iJelly.Add(Instantiate(jelly, o.transform.position, Quaternion.identity) as GameObject);
				o.SetActive(false);
			}

			StartCoroutine(waitabit(other));

		}
	}

	/// <summary>
	/// Undoes the hiding done on contact.
	/// </summary>
	void OnResetOrigin()
	{
		child.renderer.enabled = true;
		childLooper.gameObject.SetActive(true);
	}

	/// <summary>
	/// PlayerControl is disabled 0.2 seconds after contact, so the fish keeps its own movement
	/// until then.
	/// </summary>
	IEnumerator waitabit(Collider other)
	{
		yield return new WaitForSeconds(0.2f);
		other.GetComponent<PlayerControl>().enabled = false;
	}
}
