// The example's scenes: what the editor would hold. Scene 0 is the splash, scene 1 the game. Art
// and sounds are blank placeholders with names; the values are the example's own.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>Layers: the level's recycling trigger, obstacles' inner triggers, the untouchable fish, obstacles.</summary>
	public const int LevelLayer = 8, PartLayer = 9, UntouchableLayer = 10, ObstacleLayer = 11;

	/// <summary>
	/// The parent is set before the position, so x and y are world coordinates even for a child.
	/// For example, Mouth made at (0.5, 8) under Player at (0, 8) ends up 0.5 to the player's
	/// right. Every object starts at z 0.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static T Add<T>(GameObject g) where T : Component, new()
	{
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Every box is 40 deep on z, so boxes of objects all placed at z 0 overlap in depth. The
	/// trigger flag decides whether the box blocks or only reports overlaps.
	/// </summary>
	static BoxCollider Box(GameObject g, float width, float height, bool trigger)
	{
		BoxCollider box = Add<BoxCollider>(g);
		box.size = new Vector3(width, height, 40);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// The material is named after the object as it is named at the time of this call.
	/// </summary>
	static MeshRenderer Look(GameObject g)
	{
		MeshRenderer r = Add<MeshRenderer>(g);
		r.material.name = g.name;
		return r;
	}

	static Texture2D Art(string name)
	{
		return new Texture2D { name = name };
	}

	/// <summary>
	/// Each call makes a new clip, so the several "ouch" clips below are separate objects that
	/// share only a name.
	/// </summary>
	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// The active flag switches the whole object. The escape text is instead hidden by turning off
	/// its GUIText alone, which leaves its object active.
	/// </summary>
	static GUIText Text(string name, string text, float x, float y, bool active)
	{
		GUIText t = Add<GUIText>(Make(name, x, y));
		t.text = text;
		t.gameObject.SetActive(active);
		return t;
	}

	/// <summary>
	/// Here x and y are screen fractions, and the inset is a pixel rectangle relative to that
	/// point. For example, the title at (0.5, 0.7) with inset (-200, -60, 400, 120) is a 400 by 120
	/// image centred there.
	/// </summary>
	static GUITexture Picture(string name, float x, float y, Rect inset)
	{
		GUITexture t = Add<GUITexture>(Make(name, x, y));
		t.texture = Art(name);
		t.pixelInset = inset;
		return t;
	}

	static ParticleSystem Particles(string name, float x, float y, Transform parent, bool loop, float duration)
	{
		ParticleSystem ps = Add<ParticleSystem>(Make(name, x, y, parent));
		ps.loop = loop;
		ps.duration = duration;
		return ps;
	}

	/// <summary>
	/// The logo is given the fader built just before it, and the splash's camera carries the
	/// MainCamera tag like the game's.
	/// </summary>
	public static void Splash()
	{
		Add<Camera>(Make("Main Camera", 0, 0)).gameObject.tag = "MainCamera";
		SceneFader fader = Add<SceneFader>(Make("Fader", 0, 0));
		fader.texture = Art("fade");
		GUIFadeTexture logo = Add<GUIFadeTexture>(Picture("Logo", 0.5f, 0.5f, new Rect(-128, -64, 256, 128)).gameObject);
		logo.sf = fader;
		logo.clipWhoooosh = Clip("whoosh");
	}

	/// <summary>
	/// Hud carries the references that the shark and every plant and pufferfish share. The objects
	/// placed in the scene and the copies handed to the spawner therefore all point at the same
	/// stripes, escape text, fade and player.
	/// </summary>
	class Hud
	{
		public GUITexture stripeBottom, stripeTop;
		public GUIText escapeText;
		public GUIFade fade;
		public Transform player;
	}

	public static void Game()
	{
		// Each call covers both orders of its pair of layers. The level layer and the untouchable
		// layer pass through inner triggers, and the untouchable layer also passes through
		// obstacles.
		Physics.IgnoreLayerCollision(LevelLayer, PartLayer);
		Physics.IgnoreLayerCollision(UntouchableLayer, PartLayer);
		Physics.IgnoreLayerCollision(UntouchableLayer, ObstacleLayer);

		// The fish.
		GameObject player = Make("Player", 0, 8);
		player.tag = "Player";
		Add<CharacterController>(player);
		Look(player);
		MeshRenderer goldfish = Look(Make("Goldfish", 0, 8, player.transform));
		Add<SpriteControl>(goldfish.gameObject);
		MeshRenderer seahorse = Look(Make("Seahorse", 0, 8, player.transform));
		// Only the goldfish shows when the scene is built. The seahorse look exists under the
		// player, but its renderer is off.
		seahorse.enabled = false;
		Add<SpriteControl>(seahorse.gameObject);
		Particles("Bubbles", -1, 8, player.transform, true, 1);
		GameObject camCube = Make("CamCube", 0, 8, player.transform);
		GameObject mouth = Make("Mouth", 0.5f, 8, player.transform);
		Box(mouth, 3, 3, true);
		PlayerCollider pcol = Add<PlayerCollider>(mouth);
		pcol.clipOuch = Clip("ouch");
		pcol.clipElectro = Clip("electro");
		PlayerControl pc = Add<PlayerControl>(player);
		// Both movement scripts are built disabled, and this builder never enables them.
		pc.enabled = false;
		pc.speed = 25;
		pc.hoverPower = new Vector3(0, 0.1f, 0);
		pc.clipOuch = Clip("ouch");
		SeaHorseController sc = Add<SeaHorseController>(player);
		sc.enabled = false;
		sc.forwardSpeed = 25;
		sc.maxSpeed = 40;
		sc.gravitiy = new Vector3(0, -30, 0);
		sc.flapVelocity = new Vector3(0, 15, 0);

		// The camera and the game controller at its left edge.
		GameObject cam = Make("Main Camera", 0, 10);
		cam.tag = "MainCamera";
		Camera camera = Add<Camera>(cam);
		camera.orthographic = true;
		// An orthographic size of 10 is half the view's height. With the camera at y 10, the view
		// spans y 0 to 20, and the ground's top at 0 lies along its bottom edge.
		camera.orthographicSize = 10;
		Camera2D c2d = Add<Camera2D>(cam);
		// The camera follows CamCube, a child placed at the player's own point, rather than the
		// player object itself.
		c2d.target = camCube.transform;
		c2d.zOffset = 10;
		c2d.minimumHeight = 10;
		c2d.maximumWidth = 1000000;
		c2d.shake_decay = 0.1f;
		c2d.targetJiggle = 5;
		c2d.jiggleSpeed = 20;
		c2d.jTimerSpeed = 0.25f;

		// As a child of the camera, the controller keeps its offset of 20 to the left and moves
		// with it. Its 1 by 100 trigger reaches far above and below the 20-unit view.
		GameObject gc = Make("GameController", -20, 10, cam.transform);
		gc.tag = "GameController";
		gc.layer = LevelLayer;
		Box(gc, 1, 100, true);
		Add<LevelManager>(gc);
		Add<AudioSource>(gc).clip = Clip("music");

		// The HUD: GUI objects are roots, placed in screen fractions.
		Hud hud = new Hud { player = player.transform };
		GUITexture title = Picture("Title", 0.5f, 0.7f, new Rect(-200, -60, 400, 120));
		GUIText tap = Text("GUITap", "Tap to start", 0.5f, 0.3f, true);
		GUIText distanceText = Text("GUIDistance", "0 m", 0.1f, 0.95f, false);
		Distance distance = Add<Distance>(distanceText.gameObject);
		distance.target = player.transform;
		GUIText eaten = Text("GUIEaten", "0", 0.9f, 0.95f, false);
		GUITexture fishIcon = Picture("GUITEXFish", 0.85f, 0.95f, new Rect(-64, -29, 64, 29));
		fishIcon.gameObject.SetActive(false);
		// The stripes, escape text and fade are stored in hud before the shark or any plant or
		// pufferfish reads them, so they all share these objects. The bottom stripe is an 800 by
		// 60 strip from the bottom-left corner.
		hud.stripeBottom = Picture("Blackstripe-bottom", 0, 0, new Rect(0, 0, 800, 60));
		hud.stripeBottom.enabled = false;
		// At y 1 the point is the top edge, and the inset's y of -60 hangs the strip down into the
		// screen.
		hud.stripeTop = Picture("Blackstripe-top", 0, 1, new Rect(0, -60, 800, 60));
		hud.stripeTop.enabled = false;
		hud.escapeText = Text("EscapeText", "Tap to escape!", 0.5f, 0.5f, true);
		hud.escapeText.enabled = false;
		hud.fade = Add<GUIFade>(hud.escapeText.gameObject);
		hud.fade.enabled = false;
		GUIText paused = Text("Paused", "Paused", 0.5f, 0.5f, false);
		GUIText speedText = Text("SpeedText", "Faster!", 0.5f, 0.5f, true);
		GUITexture overlay = Picture("Overlay", 0, 0, new Rect(0, 0, 800, 480));
		overlay.gameObject.SetActive(false);
		GUIText score = Text("Score", "", 0.5f, 0.9f, false);
		// Exit, restart and shop sit at y -0.1, below the screen's bottom edge at 0. They are
		// active but out of sight when built.
		GUIText exitText = Text("ExitText", "Exit", 0.3f, -0.1f, false);
		Add<ExitGame>(exitText.gameObject).clipExit = Clip("exit");
		GUIText restartText = Text("RestartText", "Restart", 0.5f, -0.1f, false);
		GUITexture shopIcon = Picture("ShopButton", 0.7f, -0.1f, new Rect(-32, -32, 64, 64));
		// Position (1, 1) is the top-right corner, and the inset (-64, -64, 64, 64) puts the
		// 64-pixel square just inside it.
		ExitButton exitButton = Add<ExitButton>(Picture("ExitButton", 1, 1, new Rect(-64, -64, 64, 64)).gameObject);
		exitButton.exitButtonPressed = Art("ExitButtonPressed");
		GameObject titleBubbles = Particles("TitleBubbles", 0, 8, null, true, 1).gameObject;
		titleBubbles.SetActive(false);
		GameObject restartBubbles = Particles("RestartBubbles", 0, 8, null, true, 1).gameObject;
		restartBubbles.SetActive(false);
		Add<TextMesh>(Make("DistanceTable", 8, 3)).text = "Last Score:";

		// Start and control areas.
		GameObject startArea = Make("StartArea", 0, 0);
		Add<InputStart>(startArea);
		GameObject controlArea = Make("ControlArea", 0, 0);
		Add<InputHandler>(controlArea);
		// Only the start area is active when built. GameStart and RestartGame both hold a
		// reference to the control area.
		controlArea.SetActive(false);

		// The shark and its shadow.
		GameObject shark = Make("Shark", -40, 5);
		Look(shark);
		Add<SpriteControl>(shark);
		Shark s = Add<Shark>(shark);
		s.clipChase = Clip("chase");
		// The catch pulls the fish to 5 below the shark, which is at most 2 below this: above the ground
		// (top 0) and half the fish.
		s.minHeight = 9;
		SharkAttack attack = Add<SharkAttack>(shark);
		attack.stripeBottom = hud.stripeBottom;
		attack.stripeTop = hud.stripeTop;
		attack.escapeText = hud.escapeText;
		attack.gf = hud.fade;
		attack.clipAdios = new[] { Clip("adios1"), Clip("adios2"), Clip("adios3") };
		attack.clipChewing = Clip("chewing");
		attack.clipEscape = Clip("escape");
		// The shark is wired while active and deactivated last, and GameStart keeps a reference to
		// it.
		shark.SetActive(false);
		MeshRenderer shadow = Look(Make("SharkShadow", -10, 5));
		// An alpha of 0 makes the shadow fully transparent when built.
		shadow.material.color = new Color(1, 1, 1, 0);

		// The controller's scripts.
		GameStart start = Add<GameStart>(gc);
		start.guiTap = tap;
		start.guiFish = eaten;
		start.guiDistance = distanceText;
		start.texTitle = title;
		start.texFish = fishIcon;
		start.playerInput = controlArea;
		start.gameInput = startArea;
		start.sharkShadow = shadow.gameObject;
		start.shark = shark;
		start.bubbles = titleBubbles;
		start.clipGrowl = Clip("growl");
		start.clipBubbles = Clip("bubbles");
		SaveManager save = Add<SaveManager>(gc);
		save.dis = distance;
		EatenFish eatenFish = Add<EatenFish>(gc);
		eatenFish.eatenFishes = eaten;
		eatenFish.eatenFishesFish = fishIcon;
		// SaveManager gets both its references, the distance display and the eaten-fish counter,
		// but only after EatenFish exists.
		save.ef = eatenFish;
		RestartGame restart = Add<RestartGame>(gc);
		restart.overlay = overlay;
		restart.exitBut = exitText;
		restart.restartBut = restartText;
		restart.shopBut = shopIcon;
		restart.score = score;
		restart.input = controlArea;
		SceneFader fader = Add<SceneFader>(gc);
		fader.texture = Art("fade");
		Add<PauseGame>(gc).guiPaused = paused;
		SpeedUp speedUp = Add<SpeedUp>(gc);
		speedUp.dis = distance;
		// The speed text is built active at the screen's centre, the same point as the inactive
		// "Paused" text.
		Add<TextTransition>(Make("SpeedUpTransition", 0, 0, gc.transform)).gt = speedText;

		RestartButton restartButton = Add<RestartButton>(restartText.gameObject);
		restartButton.clipClick = Clip("click");
		restartButton.bubbles = restartBubbles;
		restartButton.overlay = overlay;
		restartButton.clipBubbles = Clip("bubbles");
		restartButton.stripeBot = hud.stripeBottom;
		restartButton.stripeTop = hud.stripeTop;

		// The shop, its items and its camera.
		GameObject shopObject = Make("Shop", 0, -100);
		Shop shop = Add<Shop>(shopObject);
		// Index i ties three things together: price[i], playerRenderer[i] and the BuyBut whose id
		// is i. Item 0 is the goldfish at 0 fish, and item 1 is the seahorse at 5.
		shop.price = new List<int> { 0, 5 };
		shop.playerRenderer = new List<MeshRenderer> { goldfish, seahorse };
		shop.mainCam = camera;
		for (int i = 0; i < 2; i++)
		{
			// Items stand at x = 4i - 2, that is -2 and 2, 100 below the play area. Each price
			// label sits 2 below its item, e.g. "5 fish" at (2, -102).
			GameObject item = Make("Item" + i, 4 * i - 2, -100, shopObject.transform);
			Look(item);
			Add<Rotate>(item);
			Add<BuyBut>(item).id = i;
			Add<TextMesh>(Make("Price" + i, 4 * i - 2, -102, item.transform)).text = shop.price[i] + " fish";
			shop.object2sell.Add(item.transform);
			// Shop items are inactive when built.
			item.SetActive(false);
		}
		GameObject shopCam = Make("ShopCamera", 0, -100);
		// The camera moves to z -10 after Make, so it stands 10 units in front of the shop at z 0.
		shopCam.transform.position = new Vector3(0, -100, -10);
		Add<Camera>(shopCam);
		Add<CFX_Demo_RotateCamera>(shopCam).rotationCenter = shopObject.transform;
		shopCam.SetActive(false);
		ShopButton shopButton = Add<ShopButton>(shopIcon.gameObject);
		shopButton.main = camera;
		shopButton.shopCam = shopCam.GetComponent<Camera>();
		shopButton.s = shop;
		shopButton.clipShop = Clip("shop");

		// The ground: panels that the level manager moves ahead.
		for (int i = 0; i < 4; i++)
		{
			// Panels at x 0, 20, 40 and 60, each 20 wide and centred, cover x -10 to 70. Centred
			// at y -1 with height 2, their tops are at 0. Their boxes are solid, not triggers.
			GameObject ground = Make("ground", 20 * i, -1);
			Box(ground, 20, 2, false);
			Look(ground);
			Add<Rigidbody>(ground);
		}

		// Prefabs for effects, jellies, power-ups and the spawned obstacles.
		GameObject explosion = Particles("Explosion", 0, 0, null, false, 1).gameObject;
		Add<CFX_AutoDestructShuriken>(explosion);
		Add<CFX_ShurikenThreadFix>(explosion);
		// The sparks run 1.5 against their parent's 1.
		Particles("Sparks", 0, 0, explosion.transform, false, 1.5f);
		Host.Keep(explosion);
		GameObject hitPlayer = Particles("HitPlayer", 0, 0, null, true, 1).gameObject;
		Add<CFX3_AutoStopLoopedEffect>(hitPlayer).effectDuration = 1;
		Add<CFX_AutoDestructShuriken>(hitPlayer);
		CFX3_Demo_Translate drift = Add<CFX3_Demo_Translate>(hitPlayer);
		drift.speed = 5;
		drift.axis = Vector3.up;
		Host.Keep(hitPlayer);
		// HitGround has no particle system of its own; its only effect is the Dust child.
		GameObject hitGround = Make("HitGround", 0, 0);
		Add<CFX_AutodestructWhenNoChildren>(hitGround);
		Add<CFX_AutoDestructShuriken>(Particles("Dust", 0, 0, hitGround.transform, false, 1).gameObject);
		Host.Keep(hitGround);
		GameObject powerEffect = Particles("PowerEffect", 0, 0, null, true, 1).gameObject;
		Add<Rotate>(powerEffect);
		Host.Keep(powerEffect);
		GameObject jelly = Make("JellyFish", 0, 0);
		jelly.tag = "Obstacle";
		jelly.layer = ObstacleLayer;
		Box(jelly, 2, 2, true);
		Add<Rigidbody>(jelly);
		Look(jelly);
		Host.Keep(jelly);

		// Things to eat and pick up.
		float[] fishAt = { 20, 6, 28, 10, 36, 4 };
		// The array holds x and y pairs, so the loop steps by 2 and places fish at (20, 6), (28,
		// 10) and (36, 4). An odd count would overrun the array on the last y.
		for (int i = 0; i < fishAt.Length; i += 2)
		{
			GameObject tiny = Make("TinyFish", fishAt[i], fishAt[i + 1]);
			tiny.tag = "TinyFishes";
			Box(tiny, 1, 1, true);
			Add<Rigidbody>(tiny);
			Look(tiny);
			Add<Population>(tiny);
		}
		// This pickup stands in the scene at x 45. A second one, built at the origin and passed
		// through Host.Keep, becomes the spawner's only power object.
		PowerUpPickup("PowerUp", 45, 8, powerEffect);
		GameObject powerUp = Host.Keep(PowerUpPickup("PowerUp", 0, 0, powerEffect));

		// The ride sits far ahead at x 380.
		GameObject horse = Make("SeaHorseRide", 380, 8);
		horse.tag = "SeaHorse";
		Box(horse, 2, 3, true);
		Add<Rigidbody>(horse);
		Add<SpriteControl>(Look(Make("SeaHorse", 380, 8, horse.transform)).gameObject);
		Add<Rotate>(Particles("Looper", 380, 8, horse.transform, true, 1).gameObject);
		SeaHorseTrigger ride = Add<SeaHorseTrigger>(horse);
		ride.jelly = jelly;
		ride.clipHorse = Clip("horse");

		// Obstacles in the scene.
		PlantObstacle("Plant", 70, 2.5f, hud);
		// The rock's 3 by 3 trigger is at (150, 30). Its stone hangs 6 below at y 24, and its
		// trigger stands 25 ahead at x 125, 40 high, spanning y -10 to 30.
		GameObject fallingRock = Make("FallingRock", 150, 30);
		fallingRock.tag = "Obstacle";
		fallingRock.layer = ObstacleLayer;
		Box(fallingRock, 3, 3, true);
		Add<Rigidbody>(fallingRock);
		// The stone and the rock trigger go on the inner-trigger layer, which the level's trigger
		// ignores.
		GameObject stone = Make("FallingStone", 150, 24, fallingRock.transform);
		stone.layer = PartLayer;
		Box(stone, 3, 3, true);
		Look(stone);
		Rock rock = Add<Rock>(stone);
		rock.gravity = new Vector3(0, -60, 0);
		rock.timetillFall = 0.2f;
		rock.hitGround = hitGround;
		rock.hitPlayer = hitPlayer;
		rock.clipSmash = Clip("smash");
		GameObject rockTrigger = Make("RockTrigger", 125, 10, fallingRock.transform);
		rockTrigger.layer = PartLayer;
		Box(rockTrigger, 1, 40, true);
		Add<RockTrigger>(rockTrigger).rock = rock;
		PufferObstacle("PufferFish", 230, 8, hud, explosion);
		Add<Test>(RockObstacle("Rock", 300, 3));

		// Spawners.
		Obstacles obstacles = Add<Obstacles>(Make("ObstacleSpawner", 0, 0));
		// The spawner's list holds rock, flesh plant and pufferfish in that order, each built at
		// the origin.
		obstacles.obObject.Add(Host.Keep(RockObstacle("Rock", 0, 0)));
		obstacles.obObject.Add(Host.Keep(PlantObstacle("FleshPlant", 0, 0, hud)));
		obstacles.obObject.Add(Host.Keep(PufferObstacle("PufferFish", 0, 0, hud, explosion)));
		// Only the spawner's copies get ObstacleOptimizer; the obstacles placed in the scene do
		// not.
		foreach (GameObject o in obstacles.obObject)
		{
			Add<ObstacleOptimizer>(o);
		}
		Add<PowerUpManager>(Make("PowerUpSpawner", 0, 0)).powerObject.Add(powerUp);
	}

	/// <summary>
	/// Every obstacle gets the Obstacle tag, the obstacle layer and a Rigidbody. The trigger flag
	/// sets rocks solid and plants and puffers as triggers.
	/// </summary>
	static GameObject Obstacle(string name, float x, float y, float width, float height, bool trigger)
	{
		GameObject g = Make(name, x, y);
		g.tag = "Obstacle";
		g.layer = ObstacleLayer;
		Box(g, width, height, trigger);
		Add<Rigidbody>(g);
		return g;
	}

	static GameObject RockObstacle(string name, float x, float y)
	{
		GameObject g = Obstacle(name, x, y, 3, 4, false);
		Look(g);
		return g;
	}

	static GameObject PlantObstacle(string name, float x, float y, Hud hud)
	{
		// The plant's box is 2 by 5, so the scene's plant at y 2.5 spans y 0 to 5 and stands on
		// the ground. Its 12 by 12 range is a child on the inner-trigger layer.
		GameObject g = Obstacle(name, x, y, 2, 5, true);
		Look(g);
		Add<SpriteControl>(g);
		Plant plant = Add<Plant>(g);
		plant.stripeBottom = hud.stripeBottom;
		plant.stripeTop = hud.stripeTop;
		plant.player = hud.player;
		plant.escapeText = hud.escapeText;
		plant.gf = hud.fade;
		plant.clipChewing = Clip("chewing");
		plant.clipEscape = Clip("escape");
		GameObject range = Make("PlantRange", x, y, g.transform);
		range.layer = PartLayer;
		Box(range, 12, 12, true);
		Add<PlantCollider>(range).clipOuch = Clip("ouch");
		return g;
	}

	static GameObject PufferObstacle(string name, float x, float y, Hud hud, GameObject explosion)
	{
		// The root holds only the 2 by 2 box. The look and the PufferFish script sit on its child,
		// and the 8 by 8 range hangs two levels down.
		GameObject g = Obstacle(name, x, y, 2, 2, true);
		GameObject fish = Make("Pufferfish", x, y, g.transform);
		Look(fish);
		Add<SpriteControl>(fish);
		PufferFish puffer = Add<PufferFish>(fish);
		puffer.explodeEffect = explosion;
		puffer.stripeBottom = hud.stripeBottom;
		puffer.stripeTop = hud.stripeTop;
		puffer.player = hud.player;
		GameObject range = Make("PufferRange", x, y, fish.transform);
		range.layer = PartLayer;
		Box(range, 8, 8, true);
		Add<PufferFishCollider>(range).clipOuch = Clip("ouch");
		return g;
	}

	/// <summary>
	/// Pickups are tagged PowerUp and keep the default layer, so no layer rule above touches them.
	/// </summary>
	static GameObject PowerUpPickup(string name, float x, float y, GameObject effect)
	{
		GameObject g = Make(name, x, y);
		g.tag = "PowerUp";
		Box(g, 2, 2, true);
		Add<Rigidbody>(g);
		Look(g);
		Add<Rotate>(g);
		PowerUp p = Add<PowerUp>(g);
		p.powerUp = effect;
		p.clipYoo = Clip("yoo");
		return g;
	}
}
