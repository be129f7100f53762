using UnityEngine;

public class Shark : MonoBehaviour {

	public Transform player;
	public Vector3 pPos;
	public float range;
	public float minHeight;
	public bool isCloseEnough;
	public bool isMoveBack;
	public bool chaseAudio;
	public AudioClip clipChase;
	private AudioClip oldClip;
	public AudioSource audioSource;
	// Use this for initialization
	void Start () {
		//For assigning gameobject into the player. if player lost,
		//Then we don't have to call findwithtag to pull the gameObject again
		//Just find out the distance.
		if(!player){
			player = GameObject.FindWithTag("Player").transform;
		}
		// Computed here so the first Update already works from the real distance.
		OnDistance();
		
		//Obtain persistant audio from gameController and pull the old clip into a variable
		audioSource = GameObject.FindWithTag("GameController").GetComponent<AudioSource>();
		// The shark shares GameController's AudioSource. The clip found here is the one restored
		// when the player leaves chase range.
		oldClip = audioSource.clip;
	}
	
	// Update is called once per frame
	void Update () {
		if(PauseGame.isPause){
			return;
		}
		OnSetPos();
		OnFollow();
		OnDistance();		

	}
	
	//Invuerbility works and change the pos of the shark based on player's pos.
	void OnSetPos(){
		if(player.GetComponent<PlayerControl>().getCollide()){
			transform.position = new Vector3(player.position.x - 50,3,0);
			player.GetComponent<PlayerControl>().didCollide = false;
		}
	}
	//Follows the player constantly depending on where the player is.
	void OnFollow(){
		//Stops moving back once it is far enough away
		if(range > 250f){
			isMoveBack = false;
		}
		
		//Changes the music if it is close enough
		if(range < 30f && !chaseAudio){
			chaseAudio = true;
			audioSource.clip = clipChase;
			audioSource.Play();
		}
		
		if(range >= 30f && chaseAudio){
			chaseAudio = false;
			//This is to play the original clip
			isCloseEnough = false;
			audioSource.clip = oldClip;
			audioSource.Play();
		}
		
		//Distance marker it is able to attack or it is not
		if(range < 20f){
			GetComponent<SharkAttack>().OnFinish();
			return;
		}
		
		//Concern about the distance of player and fish and 
		//Generate the XY position for fish to follow its player.
		
		pPos = player.transform.position - transform.position;
		pPos = pPos.normalized;
		pPos.z = 0;
		if(transform.position.y < minHeight){
			transform.position = new Vector3(transform.position.x, minHeight,0);
		}

		//Stay at the same Y axis then retreat back to its previous location.
		if(PlayerControl.isGameOver || isMoveBack){
			transform.Translate (pPos.x * -0.2f, pPos.y * 2, 0, Space.World);
		}
		else{
			transform.Translate (pPos.x * 0.5f, pPos.y * 2, 0, Space.World);
		}
	}
	
	void OnDistance(){
		//Acquiring the distance from player to the shark
		range = Vector3.Distance(transform.position, player.position);
		
	}
}
