/*
 * End-to-end xUnit checks of the game's scenes, each starting with Play.Boot, then driving
 * simulated time and input through Host (Wait, Press, Release, Click, Touch) and Play.Keys, and
 * asserting on found objects, their components, PlayerPrefs and the text gathered in Play.Log.
 * Most tests call Play.Start so the run is playing; the splash, title, shop, effects and spawner
 * tests stay before it. Sounds, ads and log lines are matched as substrings of Play.Log, so their
 * wording must stay exact. Helpers such as Play.GameOverByThePlant and Play.CaughtByTheShark put
 * the run into the state a test builds on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void SplashFadesInWhooshesAndLoadsTheGameAfterSixSeconds()
	{
		Play.Boot(game: false);
		// One second in, the logo must be part way through its fade, and the whoosh must already
		// be logged.
		Host.Wait(1);
		float alpha = Play.Get<GUITexture>("Logo").color.a;
		Assert.InRange(alpha, 0.3f, 0.7f);
		Assert.Contains("sound: whoosh", Play.Log.ToString());
		// At 6.5 s there is still no Player and at 8.5 s there is one, so the game scene must
		// appear between those two times.
		Host.Wait(5.5f);
		Assert.Null(GameObject.Find("Player"));
		Host.Wait(2);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void TapStartsTheGameWithTheSavedDistance()
	{
		// The saved distance of 42 must reappear as the last-score table text once the game
		// starts.
		Play.Boot(savedDistance: 42);
		Assert.True(GameObject.Find("TitleBubbles").activeInHierarchy);
		// The title bubbles exist at boot and must be gone by 3.1 s.
		Host.Wait(3.1f);
		Assert.Null(GameObject.Find("TitleBubbles"));
		// Starting swaps the title and tap prompt for the distance and eaten counters, enables the
		// fish's control, brings in the shark and plays the growl.
		Play.Start();
		Assert.Null(GameObject.Find("GUITap"));
		Assert.Null(GameObject.Find("Title"));
		Assert.NotNull(GameObject.Find("GUIDistance"));
		Assert.NotNull(GameObject.Find("GUIEaten"));
		Assert.True(Play.Control.enabled);
		Assert.NotNull(GameObject.Find("Shark"));
		Assert.Contains("sound: growl", Play.Log.ToString());
		Assert.Equal("Last Score:\n42 m", Play.Get<TextMesh>("DistanceTable").text);
	}

	[Fact]
	public void HoldingRisesAndLettingGoSinks()
	{
		Play.Boot();
		Play.Start();
		float x = Play.Fish.position.x, y = Play.Fish.position.y;
		// Holding for half a second must lift the fish, keep it moving right, tilt it 1° to 25°
		// nose up, show the bubbles and set the fish texture offset to 1 − 1/7 ≈ 0.857, checked to
		// three decimals.
		Host.Press("ControlArea");
		Host.Wait(0.5f);
		Assert.True(Play.Fish.position.y > y);
		Assert.True(Play.Fish.position.x > x);
		Assert.InRange(Play.Fish.eulerAngles.z, 1, 25);
		Assert.True(GameObject.Find("Bubbles").activeInHierarchy);
		Assert.Equal(1 - 1f / 7, GameObject.Find("Goldfish").GetComponent<Renderer>().material.mainTextureOffset.y, 3);
		y = Play.Fish.position.y;
		// A second after release the fish has sunk, its vertical velocity has settled just at or
		// above -3, and its tilt of 335° to 359° means 1° to 25° below level.
		Host.Release("ControlArea");
		Host.Wait(1);
		Assert.True(Play.Fish.position.y < y);
		Assert.InRange(Play.Control.velocity.y, -3, -2.99f);
		Assert.InRange(Play.Fish.eulerAngles.z, 335, 359);
	}

	[Fact]
	public void DistanceShowsTheFishX()
	{
		Play.Boot();
		Play.Start();
		Host.Wait(1);
		// The text is the fish's x truncated to an int plus " m", so x = 27.9 reads "27 m".
		Assert.Equal((int)Play.Fish.position.x + " m", Play.Get<GUIText>("GUIDistance").text);
	}

	[Fact]
	public void SpeedUpAtTheDistanceStepShowsTheTextForTwoSeconds()
	{
		Play.Boot();
		Play.Start();
		// x = 249 sits just under the first step at 250, so the fish crosses it within 0.2 s; the
		// speed goes from 25 to 27, and the Speeding Up text lasts two seconds.
		Play.Fish.position = new Vector3(249, 20, 0);
		Host.Wait(0.2f);
		Assert.Equal(27, Play.Control.speed);
		Assert.Contains("Speeding Up", Play.Log.ToString());
		Assert.NotNull(GameObject.Find("SpeedText"));
		Host.Wait(2);
		Assert.Null(GameObject.Find("SpeedText"));
	}

	[Fact]
	public void ThePlantBitesAndFiveTapsFreeTheFish()
	{
		Play.Boot();
		Play.Start();
		// The plant goes 6 ahead at a height two below the fish, so it is open after two frames
		// (0.04 s) and attacking 0.3 s later.
		Plant plant = Play.Ahead("Plant", 6, Play.Fish.position.y - 2).GetComponent<Plant>();
		Host.Wait(0.04f);
		Assert.True(plant.isOpen);
		Host.Wait(0.3f);
		Assert.True(plant.isAttack);
		Assert.True(plant.isLastChance);
		Assert.True(Play.Get<GUITexture>("Blackstripe-top").enabled);
		Assert.True(Play.Get<GUIText>("EscapeText").enabled);
		// During the last chance the camera has a z tilt and the escape text's font alpha keeps
		// changing, as the second reading 0.1 s later shows.
		Assert.NotEqual(0, Camera.main.transform.eulerAngles.z);
		Font font = Play.Get<GUIText>("EscapeText").font;
		float alpha = font.material.color.a;
		Host.Wait(0.1f);
		Assert.NotEqual(alpha, font.material.color.a);
		// Six Space presses free the fish: it moves to the untouchable layer, its speed is 45 (25
		// plus a boost of 20), the time factor is back to 1 and no game-over overlay appears.
		Play.Keys(KeyCode.Space, 6);
		Assert.False(plant.isLastChance);
		Assert.False(PlayerControl.isGameOver);
		Assert.Equal(Scenes.UntouchableLayer, Play.Fish.gameObject.layer);
		Assert.Equal(45, Play.Control.speed);
		Assert.Equal(1, plant.timeFactor);
		Assert.Contains("sound: escape", Play.Log.ToString());
		Assert.Null(GameObject.Find("Overlay"));
		// 2.5 s later the boost is over: speed is back to 25 and the fish can be hurt again.
		Host.Wait(2.5f);
		Assert.Equal(25, Play.Control.speed);
		Assert.True(PlayerControl.isVulnerable);
	}

	[Fact]
	public void WithoutTapsThePlantEndsTheGameAndSaves()
	{
		Play.Boot();
		Play.Start();
		// The score text, the saved Distance and the logged interstitial ad must all come from the
		// distance shown at the game over.
		Play.GameOverByThePlant();
		Assert.True(PlayerControl.isGameOver);
		Assert.NotNull(GameObject.Find("Overlay"));
		int distance = Play.Get<Distance>("GUIDistance").getDistance();
		Assert.Equal("You reached\n " + distance + " m", Play.Get<GUIText>("Score").text);
		Assert.Contains("ad: interstitial", Play.Log.ToString());
		Assert.Equal(distance, PlayerPrefs.GetInt("Distance"));
		// The restart prompt must rise over the next second.
		float y = GameObject.Find("RestartText").transform.position.y;
		Host.Wait(1);
		Assert.True(GameObject.Find("RestartText").transform.position.y > y);
	}

	[Fact]
	public void CameraFollowsTheFishAndShakesWhenTheRockHitsTheGround()
	{
		Play.Boot();
		Play.Start();
		Host.Wait(0.5f);
		Transform cam = Camera.main.transform;
		// Half a second in, the camera's x equals the fish's and its y rests at 10.
		Assert.Equal(Play.Fish.position.x, cam.position.x);
		Assert.Equal(10, cam.position.y);
		// Raising the fish to y = 30 brings the camera to about 24, six below the fish, within one
		// frame.
		Play.Fish.position = new Vector3(Play.Fish.position.x, 30, 0);
		Host.Wait(0.02f);
		Assert.Equal(Play.Fish.position.y - 6, cam.position.y, 1);
		// The rock is set at (30, 30) while the fish drops to 1.5; moving the rock 60 further on
		// after 0.3 s makes it land on the ground, so it can no longer kill, the smash plays,
		// there is no overlay and the camera shakes with intensity from 0.01 to 2.
		Rock rock = Play.Ahead("FallingRock", 30, 30).GetComponentInChildren<Rock>();
		Play.Fish.position = new Vector3(Play.Fish.position.x, 1.5f, 0);
		Host.Wait(0.3f);
		rock.transform.position += new Vector3(60, 0, 0);
		Host.Wait(1.2f);
		Assert.False(rock.canKill);
		Assert.Contains("sound: smash", Play.Log.ToString());
		Assert.Null(GameObject.Find("Overlay"));
		Assert.InRange(Camera.main.GetComponent<Camera2D>().shake_intensity, 0.01f, 2);
	}

	[Fact]
	public void TheRockFallingOnTheFishEndsTheGame()
	{
		Play.Boot();
		Play.Start();
		Host.Wait(0.5f);
		// The stone inside the falling rock is tracked directly; once RockTrigger is put at the
		// fish, the stone must still be descending three frames (0.06 s) later.
		Transform stone = Play.Ahead("FallingRock", 30, 30).transform.FindChild("FallingStone");
		Host.Wait(0.6f);
		float y = stone.position.y;
		Play.Ahead("RockTrigger", 0);
		Host.Wait(0.06f);
		Assert.True(stone.position.y < y, "the falling rock goes on falling");
		// After 0.84 s more it has struck the fish: smash sound, hit effect clone, hidden fish and
		// overlay, with the saved distance between 40 and the shown distance.
		Host.Wait(0.84f);
		Assert.Contains("sound: smash", Play.Log.ToString());
		Assert.NotNull(GameObject.Find("HitPlayer(Clone)"));
		Assert.False(Play.Fish.GetComponent<Renderer>().enabled);
		Assert.NotNull(GameObject.Find("Overlay"));
		Assert.InRange(PlayerPrefs.GetInt("Distance"), 40, Play.Get<Distance>("GUIDistance").getDistance());
	}

	[Fact]
	public void EscapePausesAfterTheStartAndCountsDownToResume()
	{
		Play.Boot();
		// Escape before Play.Start must not pause.
		Play.Keys(KeyCode.Escape, 1);
		Assert.False(PauseGame.isPause);
		Play.Start();
		// After the start one Escape pauses, and the fish's x stays the same through the next half
		// second.
		Play.Keys(KeyCode.Escape, 1);
		Assert.True(PauseGame.isPause);
		Assert.Equal("Paused", Play.Get<GUIText>("Paused").text);
		float x = Play.Fish.position.x;
		Host.Wait(0.5f);
		Assert.Equal(x, Play.Fish.position.x);
		// The next Escape shows the countdown at "3"; 0.8 s after one more press it reads "2", and
		// 1.6 s after that the pause is over and the Paused text object is gone.
		Play.Keys(KeyCode.Escape, 1);
		Assert.Equal("3", Play.Get<GUIText>("Paused").text);
		Play.Keys(KeyCode.Escape, 1);
		Host.Wait(0.8f);
		Assert.Equal("2", Play.Get<GUIText>("Paused").text);
		Host.Wait(1.6f);
		Assert.False(PauseGame.isPause);
		Assert.Null(GameObject.Find("Paused"));
		// A tenth of a second more lets the fish move ahead again.
		Host.Wait(0.1f);
		Assert.True(Play.Fish.position.x > x);
	}

	[Fact]
	public void RestartLoadsTheGameAgainWithThePromptBlinking()
	{
		Play.Boot();
		Play.Start();
		Play.GameOverByThePlant();
		// Clicking restart after the game over shows restart bubbles by 0.1 s, and by 3.6 s has
		// logged Restarting and brought back the tap prompt with GameStart.isStart false.
		Host.Click("RestartText");
		Host.Wait(0.1f);
		Assert.NotNull(GameObject.Find("RestartBubbles"));
		Host.Wait(3.5f);
		Assert.Contains("Restarting", Play.Log.ToString());
		Assert.NotNull(GameObject.Find("GUITap"));
		Assert.False(GameStart.isStart);
		// The prompt's font alpha must rise over the next half second, and the shark shadow starts
		// fully transparent.
		Font font = Play.Get<GUIText>("GUITap").font;
		float alpha = font.material.color.a;
		Host.Wait(0.5f);
		Assert.True(font.material.color.a > alpha);
		Assert.Equal(0, GameObject.Find("SharkShadow").GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void ExitQuitsOnAClickAndOnATouchThatEndsOnTheButton()
	{
		Play.Boot();
		// A touch at (770, 450), 30 px from the right edge of the 800×480 screen, lands on the
		// exit button: after one frame it shows the pressed texture without quitting, and the next
		// frame, as the touch ends, quits.
		Host.Touch(770, 450);
		Host.Wait(0.02f);
		Assert.Equal("ExitButtonPressed", Play.Get<GUITexture>("ExitButton").texture.name);
		Assert.False(Host.Quitted);
		Host.Wait(0.02f);
		Assert.True(Host.Quitted);
		// A second boot checks the game-over ExitText: a click quits within 0.1 s and logs EXITING
		// GAME.
		Play.Boot();
		Play.Start();
		Play.GameOverByThePlant();
		Host.Click("ExitText");
		Host.Wait(0.1f);
		Assert.True(Host.Quitted);
		Assert.Contains("EXITING GAME", Play.Log.ToString());
	}

	[Fact]
	public void ShopSpendsTheSavedFishOnANewLookAndEscapeBringsTheTextsBack()
	{
		Play.Boot(savedFish: 7);
		// With 7 saved fish the shop opens holding 7, hides the tap prompt and leaves no main
		// camera.
		Host.Click("ShopButton");
		Host.Wait(0.1f);
		Assert.Equal(7, Play.Get<Shop>("Shop").money);
		Assert.False(Play.Get<GUIText>("GUITap").enabled);
		Assert.Null(Camera.main);
		// Item1 costs at most 7 (RuleTests shows 4 is too little); buying it hides the Goldfish
		// look and shows the Seahorse.
		Host.Click("Item1");
		Host.Wait(0.1f);
		Assert.Contains("Bought", Play.Log.ToString());
		Assert.False(GameObject.Find("Goldfish").GetComponent<Renderer>().enabled);
		Assert.True(GameObject.Find("Seahorse").GetComponent<Renderer>().enabled);
		// Escape leaves the shop and brings back the tap prompt and the main camera.
		Play.Keys(KeyCode.Escape, 1);
		Assert.True(Play.Get<GUIText>("GUITap").enabled);
		Assert.NotNull(Camera.main);
	}

	[Fact]
	public void EffectsEndThemselves()
	{
		Play.Boot();
		// An explosion made from the pufferfish's effect starts with its Sparks emission off and
		// turns it on after one frame.
		GameObject explosion = (GameObject)Object.Instantiate(GameObject.Find("Pufferfish").GetComponent<PufferFish>().explodeEffect, Vector3.zero, Quaternion.identity);
		ParticleSystem sparks = explosion.transform.FindChild("Sparks").particleSystem;
		Assert.False(sparks.enableEmission);
		Host.Wait(0.02f);
		Assert.True(sparks.enableEmission);
		// After 1.1 s the hit effect has moved 4 to 6 units from the origin, its particles are
		// dead and its translate script is disabled.
		Rock rock = GameObject.Find("FallingStone").GetComponent<Rock>();
		GameObject hit = (GameObject)Object.Instantiate(rock.hitPlayer, Vector3.zero, Quaternion.identity);
		GameObject ground = (GameObject)Object.Instantiate(rock.hitGround, Vector3.zero, Quaternion.identity);
		Host.Wait(1.1f);
		Assert.InRange(hit.transform.position.magnitude, 4, 6);
		Assert.False(hit.GetComponent<ParticleSystem>().IsAlive(true));
		Assert.False(hit.GetComponent<CFX3_Demo_Translate>().enabled);
		// 2.6 s after creation all three effects are destroyed, so each one converts to false.
		Host.Wait(1.5f);
		Assert.False(explosion || hit || ground);
		// The power-up keeps spinning, and the shop camera is no longer at z = -10 but stays 10
		// units, to two decimals, from the shop.
		Quaternion spin = GameObject.Find("PowerUp").transform.rotation;
		Host.Click("ShopButton");
		Host.Wait(0.5f);
		Assert.NotEqual(spin, GameObject.Find("PowerUp").transform.rotation);
		Transform shopCam = GameObject.Find("ShopCamera").transform;
		Assert.NotEqual(-10, shopCam.position.z, 1);
		Assert.Equal(10, Vector3.Distance(shopCam.position, GameObject.Find("Shop").transform.position), 2);
	}

	[Fact]
	public void TheRockObstacleLogsTheCollision()
	{
		Play.Boot();
		Play.Start();
		// A rock at the fish's height 3 ahead must log COL ENTERED within 0.1 s and keep the fish
		// more than 1.5 left of the rock's x.
		Play.Ahead("Rock", 3, Play.Fish.position.y);
		Host.Wait(0.1f);
		Assert.Contains("COL ENTERED", Play.Log.ToString());
		Assert.True(Play.Fish.position.x < GameObject.Find("Rock").transform.position.x - 1.5f);
	}

	[Fact]
	public void AnEatenFishIsCountedThenSaved()
	{
		Play.Boot();
		Play.Start();
		// The tiny fish 2 ahead is eaten within 0.2 s: destroyed, counter at 1, texture offset at
		// 1 − 3/7 ≈ 0.571; the plant's game over then saves 1 under TinyFish.
		GameObject tiny = Play.Ahead("TinyFish", 2);
		Host.Wait(0.2f);
		Assert.False(tiny);
		Assert.Equal("1", Play.Get<GUIText>("GUIEaten").text);
		Assert.Equal(1 - 3f / 7, GameObject.Find("Goldfish").GetComponent<Renderer>().material.mainTextureOffset.y, 3);
		Play.GameOverByThePlant();
		Assert.Equal(1, PlayerPrefs.GetInt("TinyFish"));
	}

	[Fact]
	public void GroundPanelsThatScrollPastTheLeftEdgeMoveAhead()
	{
		Play.Boot();
		Play.Start();
		// After two seconds of play the ground panel must stand at x = 80.
		Host.Wait(2);
		Assert.Equal(80, GameObject.Find("ground").transform.position.x);
	}

	[Fact]
	public void SpawnedObstaclesAndPowerUpsAppearAheadAndOverlapsArePushedApart()
	{
		Play.Boot();
		Obstacles obstacles = Play.Get<Obstacles>("ObstacleSpawner");
		PowerUpManager powerUps = Play.Get<PowerUpManager>("PowerUpSpawner");
		// At boot the spawners hold three obstacles and one power-up, each placed with x from 50
		// to 300.
		Assert.Equal(3, obstacles.iObject.Count);
		Assert.Single(powerUps.iPower);
		foreach (GameObject g in obstacles.iObject.Concat(powerUps.iPower))
		{
			Assert.InRange(g.transform.position.x, 50, 300);
		}
		// Putting the second obstacle on top of the first must push them apart within one frame to
		// an x gap of 40 to 60.
		Transform a = obstacles.iObject[0].transform, b = obstacles.iObject[1].transform;
		b.position = a.position;
		Host.Wait(0.02f);
		Assert.InRange(System.Math.Abs(a.position.x - b.position.x), 40, 60);
	}

	[Fact]
	public void ThePufferFishExplodesNearTheFishAndReturnsWhenRecycled()
	{
		Play.Boot();
		Play.Start();
		// A pufferfish 3 ahead shakes the camera with intensity 0.5 to 1 within a frame, then by
		// 0.22 s explodes, hides and ends the game.
		GameObject puffer = Play.Ahead("PufferFish", 3);
		Host.Wait(0.02f);
		Assert.InRange(Camera.main.GetComponent<Camera2D>().shake_intensity, 0.5f, 1);
		Host.Wait(0.2f);
		Assert.Contains("Pufferfish exploded and collided with Player", Play.Log.ToString());
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.False(GameObject.Find("Pufferfish").GetComponent<Renderer>().enabled);
		Assert.True(PlayerControl.isGameOver);
		Assert.NotNull(GameObject.Find("Overlay"));
		// Moving it to the GameController, where RuleTests.Recycle drops objects, makes it visible
		// and unpuffed again one frame later.
		puffer.transform.position = GameObject.Find("GameController").transform.position;
		Host.Wait(0.02f);
		Assert.True(GameObject.Find("Pufferfish").GetComponent<Renderer>().enabled);
		Assert.False(GameObject.Find("Pufferfish").GetComponent<PufferFish>().isPuffer);
	}

	[Fact]
	public void TheSharkCatchesABlockedFishThatTapsFreeAndItSwimsBack()
	{
		Play.Boot();
		Play.Start();
		// Play.CaughtByTheShark returns the attack with the fish caught; at that point the
		// collision is logged, didCollide is clear, the last chance is on, the black stripe shows
		// and the chase plays.
		SharkAttack attack = Play.CaughtByTheShark();
		Shark shark = attack.s;
		Assert.Contains("JUST COLLIDEED", Play.Log.ToString());
		Assert.False(Play.Control.didCollide);
		Assert.True(attack.isLastChance);
		Assert.True(Play.Get<GUITexture>("Blackstripe-top").enabled);
		Assert.Contains("sound: chase", Play.Log.ToString());
		// Eight presses free the fish (RuleTests shows four are too few): the shark moves back,
		// its range exceeds 30 a second later, the fish stays at y ≥ 1 and the music plays.
		Play.Keys(KeyCode.Space, 8);
		Assert.False(attack.isLastChance);
		Assert.False(PlayerControl.isGameOver);
		Assert.True(shark.isMoveBack);
		Assert.Equal(1, attack.timeFactor);
		Host.Wait(1);
		Assert.True(shark.range > 30);
		Assert.True(Play.Fish.position.y >= 1, "the freed fish stays above the ground");
		Assert.Contains("sound: music", Play.Log.ToString());
	}

	[Fact]
	public void APowerUpGivesTwentySpeedForFourSeconds()
	{
		Play.Boot();
		Play.Start();
		// The power-up 3 ahead is taken within 0.2 s: speed 25 + 20 = 45, the pickup hides, and
		// its effect is parented to the fish four units above it.
		GameObject powerUp = Play.Ahead("PowerUp", 3);
		Host.Wait(0.2f);
		Assert.Equal(45, Play.Control.speed);
		Assert.False(powerUp.GetComponent<Renderer>().enabled);
		GameObject effect = GameObject.Find("PowerEffect(Clone)");
		Assert.Equal(Play.Fish, effect.transform.parent);
		Assert.Equal(Play.Fish.position.y + 4, effect.transform.position.y, 1);
		// Four seconds on, speed is 25 again, the effect is destroyed and the pickup is visible
		// once more.
		Host.Wait(4);
		Assert.Equal(25, Play.Control.speed);
		Assert.False(effect);
		Assert.True(powerUp.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void TheFishRidesTheSeaHorseTwice()
	{
		Play.Boot();
		Play.Start();
		SeaHorseTrigger horse = GameObject.Find("SeaHorseRide").GetComponent<SeaHorseTrigger>();
		// Obstacle-tagged objects are counted before each ride because that ride's jellyfish are
		// taken from horse.iJelly starting at ride times that count.
		for (int ride = 0; ride < 2; ride++)
		{
			int obstacles = GameObject.FindGameObjectsWithTag("Obstacle").Length;
			Play.Ahead("SeaHorseRide", 0);
			// Within 0.3 s the ride has begun: the fish's x scale is 2, normal control is off and
			// the plant is gone; one Space press lifts the fish.
			Host.Wait(0.3f);
			Assert.True(Play.Control.isRide);
			Assert.False(Play.Control.enabled);
			Assert.Equal(2, Play.Fish.localScale.x);
			Assert.Null(GameObject.Find("Plant"));
			float y = Play.Fish.position.y;
			Play.Keys(KeyCode.Space, 1);
			Assert.True(Play.Fish.position.y > y);
			// Five jellyfish put 2 ahead of the fish, one per 0.1 s, end the ride: scale and
			// control return, the plant comes back and no jellyfish clone remains.
			foreach (GameObject jelly in horse.iJelly.Skip(ride * obstacles).Take(5))
			{
				jelly.transform.position = Play.Fish.position + new Vector3(2, 0, 0);
				Host.Wait(0.1f);
			}
			Assert.False(Play.Control.isRide);
			Assert.True(Play.Control.enabled);
			Assert.Equal(1, Play.Fish.localScale.x);
			Assert.NotNull(GameObject.Find("Plant"));
			Assert.Null(GameObject.Find("JellyFish(Clone)"));
		}
		// Neither ride may log anything containing "error", the prefix Debug.LogError adds.
		Assert.DoesNotContain("error", Play.Log.ToString());
	}
}
