using UnityEngine;

public class PufferFishCollider : MonoBehaviour {

	public AudioClip clipOuch;
	PlayerControl pc;
	PufferFish pf;
	Camera2D c2d;
	
	void Start () {
		//The collider will relate from the parent
		pf = transform.parent.GetComponent<PufferFish>();
		//Retrieve camera in order to get camera shake.
		c2d = Camera.main.GetComponent<Camera2D>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The player entering this child trigger arms the parent's explosion timer, plays the hit
	/// sound and sets camera shake to 1.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			pf.OnPuffer();
			//Put audioclip and camera shake on collision
			AudioSource.PlayClipAtPoint(clipOuch, transform.position, 1);
			c2d.shake_intensity = 1;
		}
	}
}
