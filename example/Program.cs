// The example: the host's part. It registers the splash and the game, loads the splash and plays
// them from typed commands, one a line (see README).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Boot(Scenes.Splash, Scenes.Game);
		Play(Console.In);
	}

	public static void Play(TextReader input)
	{
		string line;
		// Reading stops when the host reports it has quit or when the input runs out. A typed
		// "quit" returns at once instead.
		while (!Host.Quitted && (line = input.ReadLine()) != null)
		{
			// The line splits into at most two parts, the command word and everything after it.
			// For example, "touch 0.5 0.3" gives "touch" and "0.5 0.3". A blank line gives no
			// parts and is skipped.
			string[] word = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
			{
				continue;
			}
			string rest = word.Length > 1 ? word[1] : "";
			// A missing or malformed argument prints "bad command" and the loop goes on. Examples
			// are "touch 1" with no second number, or a key name that KeyCode lacks.
			try
			{
				switch (word[0])
				{
					case "wait":
						Host.Wait(float.Parse(rest, CultureInfo.InvariantCulture));
						break;
					case "key":
						// Key names match without regard to case.
						Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
						break;
					case "touch":
						string[] xy = rest.Split(' ');
						Host.Touch(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
						break;
					case "press":
						Host.Press(rest);
						break;
					case "release":
						Host.Release(rest);
						break;
					case "click":
						Host.Click(rest);
						break;
					case "show":
						Host.Print(Host.Show().TrimEnd());
						break;
					case "quit":
						return;
					default:
						Host.Print("unknown command: " + line);
						break;
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Host.Print("bad command: " + line);
			}
		}
		// This prints only when the host ended the game, not after a typed "quit" or the end of
		// input.
		if (Host.Quitted)
		{
			Host.Print("quit");
		}
	}
}
