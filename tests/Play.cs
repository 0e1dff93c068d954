using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts MainGame as the example builds it, from a state each test sets itself.</summary>
static class Play {

	public static void Start(int firstTime = 0, int bestScore = 0)
	{
		Host.Reset();
		Host.Seed(7);
		PlayerPrefs.SetInt("FirstTime", firstTime);
		PlayerPrefs.SetInt("BestScore", bestScore);
		GamePlaySound.isMute = false;
		MainMenu.Restart = false;
		MainGame.Load();
		Host.Run(1);
	}

	/// <summary>Clicks the button of that name as the last frame drew it, and runs that frame.</summary>
	public static void Click(string name)
	{
		Rect rect = Host.Buttons.First(b => b.name == name).rect;
		Host.Click = new Vector2(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
		Host.Run(1);
	}

	/// <summary>Play, then the 8 s countdown, until the run starts.</summary>
	public static void ToRun(int firstTime = 0)
	{
		Start(firstTime);
		Click("playButtonStyle");
		Host.Run(240);
	}

	public static bool Said(string line)
	{
		return Host.Said.Contains(line);
	}
}
