using UnityEngine;
using Xunit;

public class CoreRuleTests
{
	[Fact]
	public void ThePromptFadesInThenOutThenStartsAgain()
	{
		Play.Boot();
		Material font = Play.Get<GUIText>("GUITap").font.material;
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
		fader.SwitchScene(2, 0);
		Host.Wait(1);
		Assert.Contains("error: Level not found! ", Play.Log.ToString());
		Assert.False(fader.isEnding);
	}
}
