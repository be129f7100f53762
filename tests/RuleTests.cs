/*
 * Boundary rules of the same game, driven like JobTests through Play and Host: prompt fade timing,
 * camera limits, speed steps, shop prices, scene loading, recycle distances, the shark's tap count
 * and a repeated power-up. Recycle drops a named object at the GameController's position, the
 * level manager's trigger, and returns how far one frame then moves it along x.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void ThePromptFadesInThenOutThenStartsAgain()
	{
		Play.Boot();
		Material font = Play.Get<GUIText>("GUITap").font.material;
		// The prompt alpha climbs about 0.5 per second to 1 at two seconds, falls back to 0.5 at
		// three and to 0 by 4.1 s; starting the game sets it to exactly 1.
		Host.Wait(1);
		Assert.Equal(0.5f, font.color.a, 1);
		Host.Wait(1);
		Assert.Equal(1, font.color.a, 1);
		Host.Wait(1);
		Assert.Equal(0.5f, font.color.a, 1);
		Host.Wait(1.1f);
		Assert.Equal(0, font.color.a, 1);
		Play.Start();
		Assert.Equal(1, font.color.a);
	}

	[Fact]
	public void TheCameraKeepsItsMinimumHeightAndXRange()
	{
		Play.Boot();
		Camera2D c2d = Camera.main.GetComponent<Camera2D>();
		// With maximumWidth 10 the camera x stops at 10 even after a second of swimming, and y
		// stays at 10; a fish at (-5, 16.5) gives the camera (0, 10) in one frame.
		c2d.maximumWidth = 10;
		Play.Start();
		Host.Wait(1);
		Assert.Equal(10, Camera.main.transform.position.x);
		Assert.Equal(10, Camera.main.transform.position.y);
		Play.Fish.position = new Vector3(-5, 16.5f, 0);
		Host.Wait(0.02f);
		Assert.Equal(0, Camera.main.transform.position.x);
		Assert.Equal(10, Camera.main.transform.position.y);
	}

	[Fact]
	public void EachSpeedStepMovesTheNextOutUntilTheMaximum()
	{
		Play.Boot();
		Play.Start();
		SpeedUp speedUp = Play.Get<SpeedUp>("GameController");
		// Crossing the step at 250 moves the next step to 250 + 27 × 20 = 790; at maxSpeed,
		// crossing 790 leaves the speed unchanged and the step at 790.
		Play.Fish.position = new Vector3(249, 20, 0);
		Host.Wait(0.2f);
		Assert.Equal(250 + 27 * 20, speedUp.speedUpDistance);
		Play.Control.speed = speedUp.maxSpeed;
		Play.Fish.position = new Vector3(789, 20, 0);
		Host.Wait(0.2f);
		Assert.Equal(speedUp.maxSpeed, Play.Control.speed);
		Assert.Equal(790, speedUp.speedUpDistance);
	}

	[Fact]
	public void TheShopRefusesWhatCostsMoreThanTheMoney()
	{
		// With 4 saved fish, Item1 is refused with NOT ENOUGH MONEY and the Goldfish look stays.
		Play.Boot(savedFish: 4);
		Host.Click("ShopButton");
		Host.Wait(0.1f);
		Host.Click("Item1");
		Host.Wait(0.1f);
		Assert.Contains("NOT ENOUGH MONEY", Play.Log.ToString());
		Assert.True(GameObject.Find("Goldfish").GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void TheFaderRefusesASceneThatIsNotRegistered()
	{
		Play.Boot();
		SceneFader fader = Play.Get<SceneFader>("GameController");
		// Level 2 is not registered, so within a second the fader logs the error and isEnding
		// stays false.
		fader.SwitchScene(2, 0);
		Host.Wait(1);
		Assert.Contains("error: Level not found! ", Play.Log.ToString());
		Assert.False(fader.isEnding);
	}

	static Vector3 Edge { get { return GameObject.Find("GameController").transform.position; } }

	/// <summary>Puts the object into the level manager's trigger and returns how far it was moved.</summary>
	static float Recycle(string name)
	{
		GameObject g = GameObject.Find(name);
		// The y is set to 10 whatever the object's height was; only the object's own x shift over
		// one 0.02 s frame is returned.
		g.transform.position = new Vector3(Edge.x, 10, 0);
		float x = g.transform.position.x;
		Host.Wait(0.02f);
		return g.transform.position.x - x;
	}

	[Fact]
	public void TheLevelManagerMovesEachKindByItsWidthTimesItsNumber()
	{
		Play.Boot();
		Play.Start();
		// Each kind moves by its width times its count: plants 2 × 20 = 40, rocks 3 × 30 = 90 with
		// a new rotation, falling rocks 3 × 750 = 2250 with the lowered stone reset to y = 24,
		// pufferfish 40 with y in 5 to 35.
		Assert.Equal(2 * 20, Recycle("Plant"));
		Quaternion turned = GameObject.Find("Rock").transform.rotation;
		Assert.Equal(3 * 30, Recycle("Rock"));
		Assert.NotEqual(turned, GameObject.Find("Rock").transform.rotation);
		Rock stone = GameObject.Find("FallingStone").GetComponent<Rock>();
		stone.transform.position -= new Vector3(0, 10, 0);
		Assert.Equal(3 * 750, Recycle("FallingRock"));
		Assert.Equal(24, stone.transform.position.y);
		Assert.Equal(2 * 20, Recycle("PufferFish"));
		Assert.InRange(GameObject.Find("PufferFish").transform.position.y, 5, 35);
		Assert.Equal(2 * 500, Recycle("PowerUp"));
		// The sea horse is hidden first so the test shows that recycling the ride, by 2 × 500 =
		// 1000 like the power-up, shows it again.
		GameObject.Find("SeaHorse").GetComponent<Renderer>().enabled = false;
		Assert.Equal(2 * 500, Recycle("SeaHorseRide"), 0);
		Assert.True(GameObject.Find("SeaHorse").GetComponent<Renderer>().enabled);
		// A jellyfish clone moves 2 × 120 = 240 with y in -5 to 45, the ground 20 × 4 = 80, and a
		// tiny fish is destroyed instead of moved.
		Object.Instantiate(GameObject.Find("SeaHorseRide").GetComponent<SeaHorseTrigger>().jelly, Vector3.zero, Quaternion.identity);
		Assert.Equal(2 * 120, Recycle("JellyFish(Clone)"));
		Assert.InRange(GameObject.Find("JellyFish(Clone)").transform.position.y, -5, 45);
		Assert.Equal(20 * 4, Recycle("ground"));
		GameObject tiny = GameObject.Find("TinyFish");
		Recycle("TinyFish");
		Assert.False(tiny);
	}

	[Fact]
	public void TooFewTapsInTheSharksLastChanceMeanTheFishIsEaten()
	{
		Play.Boot();
		Play.Start();
		SharkAttack attack = Play.CaughtByTheShark();
		Assert.True(attack.isLastChance);
		// Four presses leave the last chance open; four seconds later the attack is disabled, the
		// overlay shows and adios plays.
		Play.Keys(KeyCode.Space, 4);
		Assert.True(attack.isLastChance);
		Host.Wait(4);
		Assert.False(attack.enabled);
		Assert.NotNull(GameObject.Find("Overlay"));
		Assert.Contains("sound: adios", Play.Log.ToString());
	}

	[Fact]
	public void ASecondPickupDuringTheBoostDoesNothing()
	{
		Play.Boot();
		Play.Start();
		// The second pickup at 0.5 s, whether the respawned PowerUp or a clone, keeps speed at 45,
		// and 4.5 s in it is 25 again, so the boost was not extended.
		Play.Ahead("PowerUp", 3);
		Host.Wait(0.5f);
		Play.Ahead("PowerUp", 3);
		Play.Ahead("PowerUp(Clone)", 6);
		Host.Wait(0.5f);
		Assert.Equal(45, Play.Control.speed);
		Host.Wait(3.5f);
		Assert.Equal(25, Play.Control.speed);
	}
}
