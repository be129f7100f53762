using UnityEngine;
using System.Collections;

/// <summary>
/// Pickup that gives the player +20 speed for 4 seconds and attaches a visual above the player.
/// </summary>
public class PowerUp : MonoBehaviour {
	PlayerControl pc;
	public AudioClip clipYoo;
	public GameObject powerUp;
	GameObject iPower;
	float oldSpeed;
	static bool isUsed;
	
	// Use this for initialization
	void Start () {
		pc = (GameObject.FindWithTag("Player")).GetComponent<PlayerControl>();
		isUsed = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnTriggerEnter(Collider other)
	{

		if(other.tag == "Player")
		{
			MorePower();
		}
		
	}
	
	private void MorePower()
	{
		// Blocks a second pickup, this one or another, while the boost is active; otherwise
		// oldSpeed would capture the already boosted speed.
		if(isUsed)
		{
			return;
		}
		renderer.enabled = false;
		isUsed = true;
		iPower = Instantiate(powerUp,transform.position,Quaternion.identity) as GameObject;
		iPower.transform.parent = GameObject.FindWithTag("Player").transform;
		iPower.transform.position = iPower.transform.parent.position;
		// Effect sits 4 units above the player and 1 unit toward the camera.
		iPower.transform.position += new Vector3(0f,4f,-1f);
		oldSpeed = pc.speed;
		pc.speed = pc.speed + 20.0f;

		if (clipYoo) {
			AudioSource.PlayClipAtPoint(clipYoo,transform.position,1.0f);
		}

		StartCoroutine(Reset());
	}

	IEnumerator Reset()
	{
		yield return new WaitForSeconds(4.0f);
		isUsed = false;
		pc.speed = oldSpeed;
		Destroy(iPower);
		renderer.enabled = true;
	}
}
