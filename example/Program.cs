/*
 * Loads the scene, runs one frame and prints it, then reads commands until "quit", the end of
 * input or a quit request from the game. Each valid command runs frames and prints what was said
 * and drawn. An unknown command only prints the usage, and a malformed one prints "bad command"
 * without running a frame.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: loads MainGame and plays it from typed commands, one a line (see README). After each
/// command it prints what was said and what the last frame drew.
/// </summary>
public static class Program {

	public static void Main()
	{
		MainGame.Load();
		Host.Run(1);
		Print();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (word.Length == 0 ? "" : word[0])
				{
					case "frames":
						Host.Run(Number(word, 1));
						break;
					case "key":
						// The key is held for the whole run and released afterwards, so GetKeyDown
						// is true only on its first frame.
						KeyCode key = Enum.Parse<KeyCode>(word[1]);
						Host.Keys.Add(key);
						Host.Run(Number(word, 2));
						Host.Keys.Remove(key);
						break;
					case "tilt":
						Host.Tilt = new Vector3(Number(word[1]), 0f, 0f);
						Host.Run(Number(word, 2));
						Host.Tilt = new Vector3();
						break;
					case "touch":
						// Typed from the top left; Unity measures touches from the bottom.
						Host.Touches.Add(new Touch { position = new Vector2(Number(word[1]), Screen.height - Number(word[2])), phase = Enum.Parse<TouchPhase>(word[3]) });
						// The touch stays in the same phase for every frame of the run.
						Host.Run(Number(word, 4));
						Host.Touches.Clear();
						break;
					case "click":
						// The click is spent by the first button that contains it during the next
						// frame's OnGUI. It is cleared at that frame's end either way.
						Host.Click = new Vector2(Number(word[1]), Number(word[2]));
						Host.Run(1);
						break;
					case "quit":
						return;
					default:
						Console.WriteLine("commands: frames N | key NAME [N] | tilt X [N] | touch X Y PHASE [N] | click X Y | quit");
						continue;
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("bad command: " + line);
				continue;
			}
			Print();
		}
	}

	static int Number(string[] word, int at)
	{
		// A missing count means one frame: "key N" holds N for a single frame.
		return word.Length > at ? int.Parse(word[at]) : 1;
	}

	static float Number(string word)
	{
		// The invariant culture keeps "0.5" readable whatever the machine's locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Print()
	{
		foreach (string said in Host.Said)
		{
			Console.WriteLine("said: " + said);
		}
		// Said is cleared so each line prints once. Labels and buttons are not cleared here,
		// because every frame rebuilds them.
		Host.Said.Clear();
		foreach (string label in Host.Labels)
		{
			Console.WriteLine("label: " + label);
		}
		foreach ((string name, Rect rect) in Host.Buttons)
		{
			Console.WriteLine("button: " + name + " " + rect.x + " " + rect.y + " " + rect.width + " " + rect.height);
		}
		Console.WriteLine("--");
	}
}
