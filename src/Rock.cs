using UnityEngine;

public class Rock : MonoBehaviour {

	public bool isFallDown;
	public bool isFalling;
	public bool canKill = true;
	public float min = 2;
	public float max = 3;
	public float timetillFall = 3;
	
	Vector3 startPos;
	public float currentTime;
	Vector3 velocity = Vector3.zero;
	public Vector3 gravity;
	
	public GameObject hitGround;
	public GameObject hitPlayer;
	public AudioClip clipSmash;
	
	Camera2D c2d;
	
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		c2d = Camera.main.GetComponent<Camera2D>();
	}
	
	// Update is called once per frame
	void Update () {
		//Invuerability works in case if we want to test the rock
		if(!PlayerControl.isVulnerable){
			return;
		}
		if(PauseGame.isPause){
			return;
		}
		OnFallDown();
		//Start falling
	}
	//This is invoke from a message
	void SetTime(){
		if(isFalling){
			return;
		}
		currentTime = Time.time + timetillFall;
		isFallDown = true;
	}
	
	//Falling Down phase if conditions are met
	void OnFallDown(){
		if(!isFallDown){
			return;
		}
		
		// Velocity gains gravity every frame, so the fall speeds up. With gravity (0,-10,0), after
		// 1 s velocity is about (0,-10,0).
		if(Time.time > currentTime){
			isFalling = true;
			velocity += gravity * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
	}
	
	//reset the rock to its original position and state
	void ResetPos(){
		transform.position = new Vector3(transform.position.x, startPos.y, 0);
		velocity = Vector3.zero;
		isFalling = false;
		isFallDown = false;
		canKill = true;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			//Rock does not collide with ground, thus kill player.
			if(!canKill){
				return;
			}
			//Instantiate the effect of rock hitting the player
			Instantiate(hitPlayer, other.transform.position, Quaternion.identity);
			//Restart the game
			other.renderer.enabled = false;
	
			GameObject.FindWithTag("GameController").
					SendMessage("OnRestartGUI", SendMessageOptions.DontRequireReceiver);
			
			GameObject.FindWithTag("GameController").
					SendMessage("SaveGame", SendMessageOptions.DontRequireReceiver);
			
			//Play the audio clip from the object
			AudioSource.PlayClipAtPoint(clipSmash, transform.position, 1);
			Debug.Log ("I CANT BE HERE");
		}
		//Rock collides with ground
		if(other.name == "ground"){
			//Instantiate the effect of rock on the ground
			Instantiate(hitGround, other.transform.position, Quaternion.identity);
			//Make a sound
			AudioSource.PlayClipAtPoint(clipSmash, transform.position, 1);
			//Shake the camera
			c2d.shake_intensity = 2;
			isFallDown = false;
			canKill = false;
		}
	}
}
