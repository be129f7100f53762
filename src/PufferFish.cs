using UnityEngine;

public class PufferFish : MonoBehaviour {

	public bool isPuffer;
	public bool isIdle = true;
	public bool isAttack;
	public GameObject explodeEffect;
	
	public GUITexture stripeBottom;
	public GUITexture stripeTop;
	
	public Transform player;
	public Vector3 pPos;
	
	public float range;
	SpriteControl sp;
	public float delay = 0.1f;
	public float currentTime;
	LevelManager lm;
	
	// Use this for initialization
	void Start () {
		sp = GetComponent<SpriteControl>();
		//Assign the gui to the blackstripes
		if(!stripeBottom){
			stripeBottom = GameObject.Find("Blackstripe-bottom").guiTexture;
		}
		if(!stripeTop){
			stripeTop = GameObject.Find("Blackstripe-top").guiTexture;
		}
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
			// Needs an object tagged Player. FindWithTag returns null otherwise and reading
			// transform throws.
			player = GameObject.FindWithTag("Player").transform;
		}
		
		lm = GameObject.FindWithTag ("GameController").GetComponent<LevelManager>();
	}
	
	// Update is called once per frame
	void Update () {
		OnExplode();
		OnAnim();
		
	}
	
	/// <summary>
	/// All three flags are checked every frame in this order, so when several are true, attack is
	/// the last SetAnimation call made.
	/// </summary>
	void OnAnim(){
		if(isIdle){
			sp.SetAnimation(SpriteControl.AnimationType.stayRight);
		}
		if(isPuffer){
			sp.SetAnimation(SpriteControl.AnimationType.goRight);
		}
		if(isAttack){
			sp.SetAnimation(SpriteControl.AnimationType.attackRight);
		}
	}
	/// <summary>
	/// Arms the explosion. OnExplode fires on the first frame after delay seconds (0.1 by default).
	/// </summary>
	public void OnPuffer(){
		isPuffer = true;
		currentTime = Time.time + delay;
		
	}
	
	/// <summary>
	/// Ignored while the player is invulnerable. Otherwise it ends the run: disables the player,
	/// shows the stripes, sets game over, then asks GameController to restart and save.
	/// </summary>
	public void OnFinish(){
		//Deals with the invulnerable state of the player. 
		if(!PlayerControl.isVulnerable){
			return;
		}
		
		//Disable the player and enable the blackstrips.
		player.gameObject.SendMessage("OnDisable", SendMessageOptions.DontRequireReceiver);
		stripeBottom.gameObject.guiTexture.enabled = true;
		stripeTop.gameObject.guiTexture.enabled = true;
		PlayerControl.isGameOver = true;
		//Restart the game and save it.
		GameObject.FindWithTag("GameController").
			SendMessage("OnRestartGUI", SendMessageOptions.DontRequireReceiver);
		
		GameObject.FindWithTag("GameController").
			SendMessage("SaveGame", SendMessageOptions.DontRequireReceiver);
	}
	
	void OnExplode(){
		//Deals with the pufferfish only.
		if(!isPuffer){
			return;
		}
		// After exploding, the timer moves 10 seconds ahead so a fish that stays armed does not
		// explode every frame. It repeats every 10 s until OnReturn clears isPuffer.
		if(Time.time > currentTime){
			currentTime = Time.time + 10;
			//Instantiate the explosion.
			Instantiate(explodeEffect, transform.position, Quaternion.identity);
			//Deal with the explosion damage
			OnExplosionDamage(transform.position, 10);
		}
	}
	
	/// <summary>
	/// Radius 10 matches the gizmo drawn in OnDrawGizmosSelected. The fish unregisters and hides
	/// whether or not the player was inside the sphere.
	/// </summary>
	void OnExplosionDamage(Vector3 center, float radius){
		//Detection of player is within the range of the explosion.
		Collider[] hitColliders = Physics.OverlapSphere(center,radius);
		foreach(Collider col in hitColliders){
			if(col.tag == "Player"){
				Debug.Log ("Pufferfish exploded and collided with Player");
				OnFinish();
			}
		}
		//Make the pufferfish disappear
		lm.SendMessage ("Unregister", "pufferfish", SendMessageOptions.DontRequireReceiver);
		renderer.enabled = false;
	}
	
	/// <summary>
	/// Undoes the hiding and arming done by an explosion.
	/// </summary>
	void OnReturn(){
		//Return its original state, visible itself
		renderer.enabled = true;
		isPuffer = false;
	}
	
	void OnDrawGizmosSelected(){
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position,10);
	}
}
