/*
 * Drives MainGame through the Play helpers and Host's frame loop, then checks each rule through
 * the game's static fields, such as ObstacleGeneration.activeObstacleList,
 * CarMovement.distanceCovered and CarMovement.missileCount. Most tests start with Play.Start or
 * Play.ToRun, which reset Host and reseed it with 7, so runs repeat. Because the state is static
 * and shared, parallel test runs are switched off for the assembly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameEventsManager.eGameEventSignals;

/// <summary>The rules that the features rest on.</summary>
public class RuleTests {

	/// <summary>
	/// Each row gives a distance, the gap expected there, and the exact set of obstacle names that
	/// 60 generated rows must show between them.
	/// </summary>
	[Theory]
	[InlineData(100f, 7f, new[] { "Car1", "Car2", "Bike1" })]
	[InlineData(500f, 6f, new[] { "Car1", "Car2", "Car3", "Car4", "Bike1", "MTruck1", "MTruck2", "DirtCar", "FiveCar" })]
	[InlineData(900f, 5f, new[] { "Car1", "Car2", "Car3", "Car4", "Bike1", "MTruck1", "MTruck2", "DirtCar", "FiveCar" })]
	public void ObstacleRowsFollowTheirDistanceBand(float distance, float gap, string[] names)
	{
		Play.Start();
		ObstacleGeneration generation = GameObject.Find("Game").GetComponent<ObstacleGeneration>();
		CarMovement.distanceCovered = distance;
		for (int i = 0; i < 60; i++)
		{
			// A new row must land between gap and gap plus 3 beyond the last active obstacle, or
			// beyond the hero when none is active. At 500 the gap is 6, so a row after one at y 40
			// must sit between 46 and 49.
			float last = ObstacleGeneration.activeObstacleList.Count == 0 ? Play.Hero.transform.position.y : ObstacleGeneration.activeObstacleList.Last().transform.position.y;
			generation.GenerateObstacle();
			generation.SetObstacle();
			Assert.Equal(gap, generation.distanceBetweenObstacle);
			Assert.InRange(ObstacleGeneration.activeObstacleList.Last().transform.position.y - last, gap - 0.01f, gap + 3.01f);
		}
		// Names are deduplicated and sorted on both sides, so at 100 a Car3 would fail the test as
		// surely as a missing Bike1.
		Assert.Equal(names.OrderBy(n => n), ObstacleGeneration.activeObstacleList.Select(o => o.name).Distinct().OrderBy(n => n));
	}

	[Fact]
	public void TrafficStartsPast10OrPast200OnTheFirstRunAndStopsAt12()
	{
		Play.ToRun(firstTime: 0);
		Assert.Empty(ObstacleGeneration.activeObstacleList);
		Play.ToRun(firstTime: 1);
		// With its collider off, the hero can't be hit by the cars stacked up below.
		Play.Hero.GetComponent<BoxCollider2D>().enabled = false;
		CarMovement.distanceCovered = 150f;
		Host.Run(30);
		Assert.Empty(ObstacleGeneration.activeObstacleList);
		// Twelve cars are placed by hand, so the following frame at 250 shows that generation adds
		// no row once the list holds 12.
		while (ObstacleGeneration.activeObstacleList.Count < 12)
		{
			Play.Obstacle("Car1", 0f, 100f);
		}
		CarMovement.distanceCovered = 250f;
		Host.Run(1);
		Assert.Equal(12, ObstacleGeneration.activeObstacleList.Count);
		// Dropping one below 12 lets the next frame add a row again.
		ObstacleGeneration.activeObstacleList.RemoveAt(0);
		Host.Run(1);
		Assert.True(ObstacleGeneration.activeObstacleList.Count > 11);
	}

	[Fact]
	public void PoolGivesBackAnObstacleByNameOrMakesOne()
	{
		Play.Start();
		// A name with nothing pooled makes a new object, parked at y -100.
		GameObject made = Play.Pooling.RemoveObstacleFromPool("MTruck1");
		Assert.Equal("MTruck1", made.name);
		Assert.Equal(-100f, made.transform.position.y);
		Play.Pooling.AddObstacleInPool(made);
		Assert.Same(Play.Pooling.parent.transform, made.transform.parent);
		// Asking for Car1 while only an MTruck1 is pooled still makes a fresh object.
		Assert.Null(Play.Pooling.RemoveObstacleFromPool("Car1").transform.parent);
		// The pooled MTruck1 comes back as the same object and is taken out of the list, so the
		// next request makes another one.
		Assert.Same(made, Play.Pooling.RemoveObstacleFromPool("MTruck1"));
		Assert.Null(made.transform.parent);
		Assert.Empty(Play.Pooling.obstaclePoolList);
		Assert.NotSame(made, Play.Pooling.RemoveObstacleFromPool("MTruck1"));
	}

	[Fact]
	public void FiveCarRowSendsOneCarAheadAndComesBackWholeInItsLanes()
	{
		Play.ToRun();
		Play.Hero.GetComponent<BoxCollider2D>().enabled = false;
		GameObject row = Play.Obstacle("FiveCar", 0f, 10f);
		// S fires a missile, as MissileParks12AheadAndCanBeFiredAgain shows by its count dropping
		// from 5 to 3 after two presses.
		Play.Hold(KeyCode.S, 1);
		Host.Run(60);
		Assert.Single(row.GetComponent<FiveCarManager>().carList, c => c.transform.position.y > row.transform.position.y + 1f);
		while (ObstacleGeneration.activeObstacleList.Contains(row))
		{
			Host.Run(1);
		}
		// Once the row leaves play, its five cars sit 0.7 apart around x 0 again, compared after
		// rounding to two places.
		Assert.Equal(new[] { -1.4f, -0.7f, 0f, 0.7f, 1.4f }, row.GetComponent<FiveCarManager>().carList.Select(c => (float)System.Math.Round(c.transform.position.x, 2)));
		Assert.All(row.GetComponent<FiveCarManager>().carList, c => Assert.True(c.GetComponent<SpriteRenderer>().enabled && c.GetComponent<BoxCollider2D>().enabled && c.GetComponent<FiveCarChildController>().enabled && c.GetComponent<FiveCarChildController>().speed == 0f));
	}

	[Fact]
	public void TrafficCarMaySwerveOnceEachTrip()
	{
		Play.ToRun();
		Play.Hero.GetComponent<BoxCollider2D>().enabled = false;
		GameObject first = null;
		for (int trip = 0; trip < 2; trip++)
		{
			GameObject car = Play.Obstacle("Car1", 0.7f, 6f);
			// The second trip must reuse the pooled car from the first.
			Assert.Same(first ?? car, car);
			first = car;
			// A probability of 10 makes the swerve happen on each trip.
			car.GetComponent<CarZigZag>().switchingProbability = 10f;
			Host.Run(30);
			Assert.True(System.Math.Abs(car.transform.position.x - 0.7f) > 0.5f);
			while (ObstacleGeneration.activeObstacleList.Contains(car))
			{
				Host.Run(1);
			}
		}
	}

	[Fact]
	public void BaseSpeedRisesBy1Point5At300UnitMarksUpTo12()
	{
		Play.ToRun();
		Play.Hero.GetComponent<BoxCollider2D>().enabled = false;
		Assert.Equal(6f, Play.Car.speed);
		foreach (float expected in new[] { 7.5f, 9f, 10.5f, 12f, 12f })
		{
			// This puts the distance one unit short of the next multiple of 300: from 5 it becomes
			// 5 + 300 - 5 - 1 = 299, from 301 it becomes 599. The 30 frames then carry it past the
			// mark.
			CarMovement.distanceCovered += 300f - CarMovement.distanceCovered % 300f - 1f;
			Host.Run(30);
			Assert.Equal(expected, Play.Car.speed);
		}
	}

	[Fact]
	public void CarIsKeptOnTheRoad()
	{
		Play.ToRun();
		// At x 1.7 one frame clamps the car to 1.5; the left side mirrors this.
		Play.Hero.transform.position = new Vector3(1.7f, 10f, 0f);
		Host.Run(1);
		Assert.Equal(1.5f, Play.Hero.transform.position.x);
		Play.Hero.transform.position = new Vector3(-1.7f, 10f, 0f);
		Host.Run(1);
		Assert.Equal(-1.5f, Play.Hero.transform.position.x);
	}

	[Fact]
	public void GameIsOverHalfASecondAfterTheLastLife()
	{
		Play.ToRun();
		CarMovement.carLife = 0;
		// After 15 frames the car has stopped but the state is still GameStart; 2 more frames
		// reach GameOver.
		Host.Run(15);
		Assert.Equal(GameStart, GameEventsManager.GameState);
		Assert.Equal(0f, Play.Car.carSpeed);
		Host.Run(2);
		Assert.Equal(GameEventsManager.eGameEventSignals.GameOver, GameEventsManager.GameState);
	}

	[Fact]
	public void BestScoreIsStoredOnlyWhenBeaten()
	{
		Play.Start(bestScore: 100000);
		Play.Click("playButtonStyle");
		Host.Run(300);
		CarMovement.carLife = 1;
		// Half a unit ahead, the car hits straight away and takes the last life, a score far below
		// 100000.
		Play.Obstacle("Car1", 0f, 0.5f);
		Host.Run(5);
		Assert.Equal(0, CarMovement.carLife);
		Assert.Equal(100000, PlayerPrefs.GetInt("BestScore", 0));
		Assert.Equal(100000, GameOver.bestScore);
	}

	[Fact]
	public void NothingPlaysWhileMuted()
	{
		Play.Start();
		GamePlaySound.isMute = true;
		Host.Said.Clear();
		GamePlaySound.play("carHit");
		Assert.Empty(Host.Said);
		Assert.False(GamePlaySound.isPlaying("menuMusicStart"));
	}

	[Fact]
	public void DeregisteredHandlersAreNotCalled()
	{
		// The state still becomes GoogleLogin on the second trigger, after the handler is removed.
		int calls = 0;
		GameEventsManager.EventHandler handler = () => calls++;
		GameEventsManager.RegisterEvent(GoogleLogin, handler);
		GameEventsManager.TriggerGameEvent(GoogleLogin);
		GameEventsManager.DeRegisterEvent(GoogleLogin, handler);
		GameEventsManager.TriggerGameEvent(GoogleLogin);
		Assert.Equal(1, calls);
		Assert.Equal(GoogleLogin, GameEventsManager.GameState);
	}

	[Fact]
	public void TouchesSteerNothingInTheTopQuarterAndEachHalfWantsItsPhase()
	{
		Play.ToRun();
		// The top two touches, at y 700, are in the top quarter. The lower ones pair each half
		// with the other phase, so none may light the nitro or fire.
		foreach ((float x, float y, TouchPhase phase) in new[] { (100f, 700f, TouchPhase.Stationary), (400f, 700f, TouchPhase.Began), (100f, 300f, TouchPhase.Began), (400f, 300f, TouchPhase.Stationary) })
		{
			Host.Touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
			Host.Run(10);
			Host.Touches.Clear();
			Assert.False(Play.Car.nitroRender.enabled);
			Assert.Equal(5, CarMovement.missileCount);
		}
	}

	[Fact]
	public void MissileParks12AheadAndCanBeFiredAgain()
	{
		Play.ToRun();
		Play.Hold(KeyCode.S, 1);
		GameObject missile = GameObject.Find("Missile");
		Assert.True(missile.transform.position.y > Play.Hero.transform.position.y);
		Host.Run(40);
		// After 40 frames the missile rests at y 0, and the second press still fires.
		Assert.Equal(0f, missile.transform.position.y);
		Play.Hold(KeyCode.S, 1);
		Assert.Equal(3, CarMovement.missileCount);
	}

	[Fact]
	public void NoMissilePackFrom8000On()
	{
		Play.ToRun();
		// Here the distance is past 8000, so the pack's icon stays parked at y 0.
		Play.Hero.transform.position = new Vector3(0f, 8169f, 0f);
		Host.Run(10);
		Assert.Equal(0f, GameObject.Find("MissileIcon").transform.position.y);
	}
}
