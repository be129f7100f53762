/*
 * A trap plant. PlantCollider calls OnOpen, and the plant's own trigger bites the player and runs
 * OnFinish. OnFinish captures the player, shows the stripes, jiggles the camera and raises the
 * game-over flag. A tap-to-escape phase follows: taps fill a counter that drains faster and
 * faster. Reaching 5 frees the player. Falling below -5 lets OnPull show the restart screen, save,
 * and keep dragging the player toward the plant.
 */
using UnityEngine;

public class Plant : MonoBehaviour {
	public bool isIdle                = true;
	public bool isOpen;
	public bool isAttack;
	public bool isStayOpen;
	public bool isLastChance;
	public float endTimer             = 5.0f;
	public GUITexture stripeBottom;
	public GUITexture stripeTop;
	public Transform player;
	public Vector3 pPos;
	public bool isPullPlayer;
	public float range;
	public float lastChanceCount;
	public float currentTimer;
	public AudioClip clipChewing;
	public AudioClip clipEscape;
	public GUIText escapeText;
	public GUIFade gf;
	public float timeFactor           = 1.0f;
	public Camera2D c2d;
	private SpriteControl sp;

	// Use this for initialization
	void Start () {
		sp = GetComponent<SpriteControl>();

		if(!stripeBottom)
		{
			stripeBottom = GameObject.Find("Blackstripe-bottom").guiTexture;
		}
		
		if(!stripeTop)
		{
			stripeTop = GameObject.Find("Blackstripe-top").guiTexture;
		}
		
		if(!player)
		{
			player = GameObject.FindWithTag("Player").transform;
		}
		c2d = Camera.main.GetComponent<Camera2D>();
	}
	
	// Update is called once per frame
	void Update () {
		// Order matters: OnPull runs before OnLastChance, so an escape takes effect in OnPull only
		// on the next frame.
		OnAnim();
		OnDistance();
		OnPull();
		OnLastChance();
	}

	void OnLastChance()
	{

		if(!isLastChance)
		{
			return;
		}

		// timeFactor is reset on escape, so a second trap in the same run drains no faster than
		// the first.
		timeFactor += Time.deltaTime;
		// The drain grows each frame. With no taps from 0, the count falls by about t + t²/2 after
		// t seconds and passes -5 after roughly 2.3 s.
		lastChanceCount -= Time.deltaTime * timeFactor;
		// Ending the last chance while isPullPlayer stays set sends OnPull into its game-over
		// branch.
		if(lastChanceCount < -5.0f)
		{
			isLastChance = false;
		}

		// && binds tighter than ||, so a touch counts only when one exists and its first touch has
		// just begun.
		if (Input.GetKeyDown(KeyCode.Space) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
			lastChanceCount += 1.0f;

		}

		// Escaping undoes each change OnFinish made, and the player is made invulnerable.
		if(lastChanceCount >= 5.0f)
		{
			lastChanceCount = 0.0f;
			timeFactor = 1.0f;
			player.gameObject.SendMessage("OnEnable",SendMessageOptions.DontRequireReceiver);
			player.gameObject.SendMessage("OnInvulnerable",SendMessageOptions.DontRequireReceiver);
			
			stripeBottom.gameObject.guiTexture.enabled = false;
			stripeTop.gameObject.guiTexture.enabled = false;
			isPullPlayer = false;
			isLastChance = false;
			c2d.startJiggle = false;
			escapeText.enabled = false;
			gf.enabled = false;
			PlayerControl.isGameOver = false;
			// The camera goes back to the player's CamCube child after OnFinish aimed it at the
			// player itself.
			c2d.target = player.transform.FindChild("CamCube");
			AudioSource.PlayClipAtPoint(clipEscape,transform.position,1.0f);
		}
	}

	void OnAnim()
	{
		// Each set flag calls SetAnimation in turn, so with several set, attackRight is the last
		// call of the frame.
		if(isIdle)
		{
			sp.SetAnimation(SpriteControl.AnimationType.stayRight);
		}
		
		if(isOpen)
		{
			sp.SetAnimation(SpriteControl.AnimationType.jumpRight);
		}
		
		if(isStayOpen)
		{
			sp.SetAnimation(SpriteControl.AnimationType.goRight);
		}
		
		if(isAttack)
		{
			sp.SetAnimation(SpriteControl.AnimationType.attackRight);
		}
	}

	public void OnFinish()
	{
		// Nothing happens while the player is invulnerable, as after an escape, or while the game
		// is paused.
		if(!PlayerControl.isVulnerable)
		{
			return;
		}
		if(PauseGame.isPause)
		{
			return;
		}
		player.gameObject.SendMessage("OnDisable",SendMessageOptions.DontRequireReceiver);
		stripeBottom.gameObject.guiTexture.enabled = true;
		stripeTop.gameObject.guiTexture.enabled = true;
		isPullPlayer = true;
		isLastChance = true;
		c2d.startJiggle = true;
		c2d.target = player;
		escapeText.enabled = true;
		gf.enabled = true;
		currentTimer = Time.time + endTimer;
		PlayerControl.isGameOver = true;
		AudioSource.PlayClipAtPoint(clipChewing,transform.position,1.0f);
	}
	
	void OnPull()
	{
		if(!isPullPlayer)
		{
			return;
		}
		
		// z is pinned to 1 every frame of the pull.
		player.transform.position = new Vector3(player.position.x,player.position.y,1.0f);
		// This branch runs once. It clears isPullPlayer, so the early return ends the pull on
		// later frames.
		if(isPullPlayer && !isLastChance)
		{
			// The GameController object receives OnRestartGUI, which RestartGame uses to show the
			// end screen, and SaveGame, which SaveManager uses to store the run.
			GameObject.FindWithTag("GameController").SendMessage("OnRestartGUI",SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag("GameController").SendMessage("SaveGame",SendMessageOptions.DontRequireReceiver);
			isPullPlayer = false;
			c2d.startJiggle = false;
			escapeText.enabled = false;
			gf.enabled = false;
		}
		// The player is steered toward a point one unit below the plant. From (6,2) to a plant at
		// (10,5), the offset (4,2) normalizes to (0.89,0.45), giving a step of (0.22,0.45).
		pPos = transform.position - player.transform.position;
		pPos.y -= 1.0f;
		pPos = pPos.normalized;
		player.Translate(pPos.x * 0.25f,pPos.y * 1.0f, 0f);

	}



	public void OnOpen()
	{
		// With looping off, the opening animation plays once. isStayOpen is left as it is.
		sp.looping = false;
		isOpen = true;
		isIdle = false;
		isAttack = false;
	}

	
	public void OnBite()
	{
		sp.looping = false;
		isOpen = false;
		isIdle = false;
		isAttack = true;
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			// Bite is set before OnFinish, so the attack animation plays even when OnFinish
			// returns early.
			OnDistance();
			OnBite();
			OnFinish();
		}
		
		if(other.tag == "Obstacle")
		{
			Debug.Log ("Collision between 2 obstacles!");
			OnObstacleCollide();
		}
	}

	private void OnObstacleCollide()
	{
		// Shifts the plant 10 units along x, away from the obstacle it overlaps.
		transform.position += new Vector3(10.0f,0.0f,0.0f);
	}
	
	
	private void OnDistance()
	{
		range = Vector3.Distance(transform.position,player.position);	
	}
}
