using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts MainGame as the example builds it, from a state each test sets itself.</summary>
static class Play {

	public static GameObject Hero { get { return GameObject.Find("HeroCar"); } }

	public static CarMovement Car { get { return Hero.GetComponent<CarMovement>(); } }

	public static ObstaclePooling Pooling { get { return GameObject.Find("Game").GetComponent<ObstaclePooling>(); } }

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

	/// <summary>Play, then the countdown, until the run has started. The first run has no traffic
	/// before distance 200.</summary>
	public static void ToRun(int firstTime = 1)
	{
		Start(firstTime);
		Click("playButtonStyle");
		Host.Run(242);
	}

	/// <summary>Holds a key for some frames.</summary>
	public static void Hold(KeyCode key, int frames)
	{
		Host.Keys.Add(key);
		Host.Run(frames);
		Host.Keys.Remove(key);
	}

	/// <summary>Takes an obstacle from the pool and starts it, as ObstacleGeneration does.</summary>
	public static GameObject Obstacle(string name, float x, float ahead)
	{
		GameObject obstacle = Pooling.RemoveObstacleFromPool(name);
		obstacle.transform.position = new Vector3(x, Hero.transform.position.y + ahead, 0f);
		ObstacleGeneration.activeObstacleList.Add(obstacle);
		if (name == "FiveCar")
		{
			obstacle.GetComponent<FiveCarManager>().carStart = true;
		}
		else
		{
			obstacle.GetComponent<CarZigZag>().switchingProbability = 0f;
			obstacle.GetComponent<CarZigZag>().carStart = true;
		}
		return obstacle;
	}

	public static int Said(string line)
	{
		return Host.Said.Count(s => s == line);
	}
}
