using System.Linq;
using UnityEngine;
using Xunit;

public class JoinJobTests
{
	[Fact]
	public void AnEatenFishIsCountedThenSaved()
	{
		Play.Boot();
		Play.Start();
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
		Host.Wait(2);
		Assert.Equal(80, GameObject.Find("ground").transform.position.x);
	}

	[Fact]
	public void SpawnedObstaclesAndPowerUpsAppearAheadAndOverlapsArePushedApart()
	{
		Play.Boot();
		Obstacles obstacles = Play.Get<Obstacles>("ObstacleSpawner");
		PowerUpManager powerUps = Play.Get<PowerUpManager>("PowerUpSpawner");
		Assert.Equal(3, obstacles.iObject.Count);
		Assert.Single(powerUps.iPower);
		foreach (GameObject g in obstacles.iObject.Concat(powerUps.iPower))
		{
			Assert.InRange(g.transform.position.x, 50, 300);
		}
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
		GameObject puffer = Play.Ahead("PufferFish", 3);
		Host.Wait(0.02f);
		Assert.InRange(Camera.main.GetComponent<Camera2D>().shake_intensity, 0.5f, 1);
		Host.Wait(0.2f);
		Assert.Contains("Pufferfish exploded and collided with Player", Play.Log.ToString());
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.False(GameObject.Find("Pufferfish").GetComponent<Renderer>().enabled);
		Assert.True(PlayerControl.isGameOver);
		Assert.NotNull(GameObject.Find("Overlay"));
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
		SharkAttack attack = Play.CaughtByTheShark();
		Shark shark = attack.s;
		Assert.Contains("JUST COLLIDEED", Play.Log.ToString());
		Assert.False(Play.Control.didCollide);
		Assert.True(attack.isLastChance);
		Assert.True(Play.Get<GUITexture>("Blackstripe-top").enabled);
		Assert.Contains("sound: chase", Play.Log.ToString());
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
		GameObject powerUp = Play.Ahead("PowerUp", 3);
		Host.Wait(0.2f);
		Assert.Equal(45, Play.Control.speed);
		Assert.False(powerUp.GetComponent<Renderer>().enabled);
		GameObject effect = GameObject.Find("PowerEffect(Clone)");
		Assert.Equal(Play.Fish, effect.transform.parent);
		Assert.Equal(Play.Fish.position.y + 4, effect.transform.position.y, 1);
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
		for (int ride = 0; ride < 2; ride++)
		{
			int obstacles = GameObject.FindGameObjectsWithTag("Obstacle").Length;
			Play.Ahead("SeaHorseRide", 0);
			Host.Wait(0.3f);
			Assert.True(Play.Control.isRide);
			Assert.False(Play.Control.enabled);
			Assert.Equal(2, Play.Fish.localScale.x);
			Assert.Null(GameObject.Find("Plant"));
			float y = Play.Fish.position.y;
			Play.Keys(KeyCode.Space, 1);
			Assert.True(Play.Fish.position.y > y);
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
		Assert.DoesNotContain("error", Play.Log.ToString());
	}
}
