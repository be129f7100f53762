using System.IO;
using System.Text;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes as a new run of the host would, and plays them.</summary>
static class Play
{
	public static StringBuilder Log;

	public static void Boot(bool game = true, int savedDistance = 0, int savedFish = 0)
	{
		UnityEngine.Random.seed = 1;
		GameStart.isStart = false;
		PauseGame.isPause = false;
		PlayerControl.isVulnerable = true;
		PlayerControl.isGameOver = false;
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
		Log = new StringBuilder();
		Host.Print = s => Log.AppendLine(s);
		PlayerPrefs.SetInt("Distance", savedDistance);
		PlayerPrefs.SetInt("TinyFish", savedFish);
		Host.Boot(Scenes.Splash, Scenes.Game);
		if (game)
		{
			Application.LoadLevel(1);
			Host.Wait(0.04f);
		}
	}

	/// <summary>Taps the start area.</summary>
	public static void Start()
	{
		Host.Click("StartArea");
		Host.Wait(0.1f);
	}

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static Transform Fish { get { return GameObject.FindWithTag("Player").transform; } }

	public static PlayerControl Control { get { return Fish.GetComponent<PlayerControl>(); } }

	/// <summary>Puts an object just ahead of the fish, at the fish's height unless one is given.</summary>
	public static GameObject Ahead(string name, float dx, float? y = null)
	{
		GameObject g = GameObject.Find(name);
		g.transform.position = new Vector3(Fish.position.x + dx, y ?? Fish.position.y, 0);
		return g;
	}

	/// <summary>Puts the plant in the fish's way and lets its last chance run out.</summary>
	public static void GameOverByThePlant()
	{
		Ahead("Plant", 3, Fish.position.y - 2);
		Host.Wait(3);
	}

	/// <summary>Lets the fish sink, then blocks it with the rock until the shark has come.</summary>
	public static SharkAttack CaughtByTheShark()
	{
		Host.Wait(1);
		Ahead("Rock", 3, 3);
		Host.Wait(1.6f);
		return Get<SharkAttack>("Shark");
	}

	public static void Keys(KeyCode key, int times)
	{
		for (int i = 0; i < times; i++)
		{
			Host.Key(key);
			Host.Wait(0.04f);
		}
	}
}
