using UnityEngine;
using Xunit;

public class CoreJobTests
{
	[Fact]
	public void SplashFadesInWhooshesAndLoadsTheGameAfterSixSeconds()
	{
		Play.Boot(game: false);
		Host.Wait(1);
		float alpha = Play.Get<GUITexture>("Logo").color.a;
		Assert.InRange(alpha, 0.3f, 0.7f);
		Assert.Contains("sound: whoosh", Play.Log.ToString());
		Host.Wait(5.5f);
		Assert.Null(GameObject.Find("Player"));
		Host.Wait(2);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void TapStartsTheGameWithTheSavedDistance()
	{
		Play.Boot(savedDistance: 42);
		Assert.True(GameObject.Find("TitleBubbles").activeInHierarchy);
		Host.Wait(3.1f);
		Assert.Null(GameObject.Find("TitleBubbles"));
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
		Host.Press("ControlArea");
		Host.Wait(0.5f);
		Assert.True(Play.Fish.position.y > y);
		Assert.True(Play.Fish.position.x > x);
		Assert.InRange(Play.Fish.eulerAngles.z, 1, 25);
		Assert.True(GameObject.Find("Bubbles").activeInHierarchy);
		y = Play.Fish.position.y;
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
		Assert.Equal((int)Play.Fish.position.x + " m", Play.Get<GUIText>("GUIDistance").text);
	}

	[Fact]
	public void SpeedUpAtTheDistanceStepShowsTheTextForTwoSeconds()
	{
		Play.Boot();
		Play.Start();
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
		Plant plant = Play.Ahead("Plant", 6, Play.Fish.position.y - 2).GetComponent<Plant>();
		Host.Wait(0.04f);
		Assert.True(plant.isOpen);
		Host.Wait(0.3f);
		Assert.True(plant.isAttack);
		Assert.True(plant.isLastChance);
		Assert.True(Play.Get<GUITexture>("Blackstripe-top").enabled);
		Assert.True(Play.Get<GUIText>("EscapeText").enabled);
		Assert.True(Camera.main.GetComponent<Camera2D>().startJiggle);
		Play.Keys(KeyCode.Space, 6);
		Assert.False(plant.isLastChance);
		Assert.False(PlayerControl.isGameOver);
		Assert.Equal(Scenes.UntouchableLayer, Play.Fish.gameObject.layer);
		Assert.Equal(45, Play.Control.speed);
		Assert.Contains("sound: escape", Play.Log.ToString());
		Host.Wait(2.5f);
		Assert.Equal(25, Play.Control.speed);
		Assert.True(PlayerControl.isVulnerable);
		Assert.Null(GameObject.Find("Overlay"));
	}

	[Fact]
	public void WithoutTapsThePlantEndsTheGameAndSaves()
	{
		Play.Boot();
		Play.Start();
		Play.Ahead("Plant", 3, Play.Fish.position.y - 2);
		Host.Wait(3);
		Assert.True(PlayerControl.isGameOver);
		Assert.NotNull(GameObject.Find("Overlay"));
		int distance = Play.Get<Distance>("GUIDistance").getDistance();
		Assert.Equal("You reached\n " + distance + " m", Play.Get<GUIText>("Score").text);
		Assert.Contains("ad: interstitial", Play.Log.ToString());
		Assert.Equal(distance, PlayerPrefs.GetInt("Distance"));
		float y = GameObject.Find("RestartText").transform.position.y;
		Host.Wait(1);
		Assert.True(GameObject.Find("RestartText").transform.position.y > y);
	}
}
