using UnityEngine;
using System.Collections;

public class SharkAttack : MonoBehaviour {

	
	
	public GUITexture stripeBottom;
	public GUITexture stripeTop;
	
	public Transform player;
	public Vector3 pPos;
	
	public bool isPullPlayer;
	public bool isLastChance;
	public float lastChanceCount;
	public float endTimer = 5;
	public float currentTimer;
	public float timeFactor = 1;
	
	SpriteControl sp;
	
	public Shark s;
	
	public AudioClip[] clipAdios;
	public AudioClip clipChewing;
	public AudioClip clipEscape;
	
	public bool hasPlayedAudio;
	
	//Gui text and GUIFade
	public GUIText escapeText;
	public GUIFade gf;
	// Use this for initialization
	void Start () {
		
		//Check the gui for blackstripes
		if(!stripeBottom){
			Debug.Log ("Blackstripe for bottom screen is missing. please add it.." +
				"Invoked from ( " + this.ToString() +" )");
		}
		if(!stripeTop){
			Debug.Log ("Blackstripe for top screen is missing. please add it.." +
				"Invoked from ( " + this.ToString() +" )");
		}
		
		//For assigning gameobject into the player. if player lost,
		//Then we don't have to call findwithtag to pull the gameObject again
		//Just find out the distance.
		if(!player){
			player = GameObject.FindWithTag("Player").transform;
		}
		if(!s){
			s = GetComponent<Shark>();
		}
		
		sp = GetComponent<SpriteControl>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		OnPull();
		OnLastChance();
	}
	//Where the user have to spam space bar x amount of clicks in order to avoid dying.
	void OnLastChance(){
		if(!isLastChance){
			return;
		}
		//Every second. the lastchance will increase it's time by 1
		timeFactor += Time.deltaTime;
		lastChanceCount -= Time.deltaTime * timeFactor;
		if(lastChanceCount < -5){
			isLastChance = false;
		}
		//Counting how many spacebars pressed or how many touches are there to deal with the value
		if(Input.GetKeyDown(KeyCode.Space) || 
				(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)){
			lastChanceCount++;
		}
		//If you were succesfully escaped from the shark
		if(lastChanceCount >= 5){
			lastChanceCount = 0;
			timeFactor = 1;
			player.gameObject.SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
			player.gameObject.SendMessage("OnInvulnerable", SendMessageOptions.DontRequireReceiver);
			
			stripeBottom.gameObject.guiTexture.enabled = false;
			stripeTop.gameObject.guiTexture.enabled = false;
			isPullPlayer = false;
			isLastChance = false;
			
			escapeText.enabled = false;
			gf.enabled = false;
			PlayerControl.isGameOver = false;
			s.isMoveBack = true;
			//Audio that tells the user that they are escaped from the shark
			AudioSource.PlayClipAtPoint(clipEscape, transform.position, 1);
		}
	}
	
	/// <summary>
	/// Ignored while invulnerable, paused or already game over. Game over is set first, so later
	/// calls during the same catch do nothing.
	/// </summary>
	public void OnFinish(){
		if(!PlayerControl.isVulnerable){
			return;
		}
		//Makes sure it does not get called twice
		if(PauseGame.isPause){
			return;
		}
		
		if(PlayerControl.isGameOver){
			return;
		}
		//Deals with the invulnerable state of the player. 
		PlayerControl.isGameOver = true;
		//Disable the player and enable the blackstrips.
		player.gameObject.SendMessage("OnDisable", SendMessageOptions.DontRequireReceiver);
		stripeBottom.enabled = true;
		stripeTop.enabled = true;
		isPullPlayer = true;
		

		//Set up last chance countdown
		isLastChance = true;
		currentTimer = Time.time + endTimer;
		
		//Set up GUI
		escapeText.enabled = true;
		gf.enabled = true;
		
		//Play anim and audio clip for it
		OnAnim();
		
		//clipAdios determines the sound that they will made when the shark ate the player. 
		//It is somewhat random
		if(!hasPlayedAudio){
			hasPlayedAudio = true;
			// The integer Random.Range gives 0 to 2, so clipAdios needs at least three clips and
			// only the first three are used.
			AudioSource.PlayClipAtPoint(
				clipAdios[Random.Range(0,3)],transform.position, 1);
		}
	}
	
	void OnPull(){
		if(!isPullPlayer){
			return;
		}
		//Move player towards the shark and it will follow until it ate the player completely
		player.transform.position = new Vector3(player.position.x,
			player.position.y, 1);
		//You just killed the player
		if(isPullPlayer && !isLastChance){
			//Restart the level and save the data
			GameObject.FindWithTag("GameController").
				SendMessage("OnRestartGUI", SendMessageOptions.DontRequireReceiver);
			
			GameObject.FindGameObjectWithTag("GameController").
				SendMessage("SaveGame", SendMessageOptions.DontRequireReceiver);	
			
			escapeText.enabled = false;
			gf.enabled = false;
			
			isPullPlayer = false;
			enabled = false;			
		}

		pPos = transform.position - player.transform.position;
		// The target is 5 units below the shark. If the player is exactly there, the vector is
		// zero and stays zero after normalizing, so the player does not move.
		pPos.y = pPos.y - 5;
		pPos = pPos.normalized;
		player.Translate(pPos.x * .25f, pPos.y * 1f, 0,Space.World);
	}
	
	/// <summary>
	/// Plays the attack once without looping. ResetAnim returns to the looping idle after 1 second.
	/// </summary>
	void OnAnim(){
		sp.looping = false;
		sp.SetAnimation(SpriteControl.AnimationType.attackRight);
		StartCoroutine(ResetAnim());
	}

	IEnumerator ResetAnim(){
		yield return new WaitForSeconds(1);
		sp.looping = true;
		sp.SetAnimation(SpriteControl.AnimationType.stayRight);
	}
}
