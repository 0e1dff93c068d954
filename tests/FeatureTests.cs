/*
 * Checks each game feature by driving the host frame by frame through the Play helpers. The tests
 * compare drawn labels, button names, said lines, positions and the game's static state. Frames
 * run at 30 a second, so 60 frames is 2 seconds of game time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameEventsManager.eGameEventSignals;

/// <summary>One test for each feature of the game, through the scene as the example builds it.</summary>
public class FeatureTests {

	/// <summary>
	/// These are the GUIStyle field names, in the order the menu draws its buttons.
	/// </summary>
	static readonly string[] MenuButtons = { "soundOnButtonStyle", "playButtonStyle", "scoreButtonStyle", "moreGamesButtonStyle", "rateAppButtonStyle" };

	[Fact]
	public void MenuShowsItsButtonsAndPlaysTheLoopAfterTheIntro()
	{
		Play.Start();
		Assert.Equal(MenuButtons, Host.Buttons.Select(b => b.name));
		Assert.Equal(1, Play.Said("sound: menuMusicStart"));
		// The 4 s intro clip lasts 120 frames, so the loop must start between these two checks.
		Host.Run(118);
		Assert.Equal(0, Play.Said("sound: menuMusicLoop"));
		Host.Run(2);
		Assert.Equal(1, Play.Said("sound: menuMusicLoop"));
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes()
	{
		Play.Start();
		Play.Click("soundOnButtonStyle");
		Assert.False(GamePlaySound.isPlaying("menuMusicStart") || GamePlaySound.isPlaying("menuMusicLoop"));
		Host.Said.Clear();
		Host.Run(150);
		Assert.DoesNotContain(Host.Said, s => s.StartsWith("sound:"));
		// Once muted, the sound button is drawn with its off style.
		Play.Click("soundOffButtonStyle");
		Host.Run(1);
		Assert.Equal(1, Play.Said("sound: menuMusicLoop"));
	}

	[Fact]
	public void HighScoreShowsTheStoredBestAndCrossGoesBack()
	{
		Play.Start(bestScore: 321);
		Play.Click("scoreButtonStyle");
		Host.Run(1);
		Assert.Equal(new[] { " HIGH SCORE ", " 321" }, Host.Labels);
		Play.Click("crossButton");
		Host.Run(1);
		Assert.Equal(MenuButtons, Host.Buttons.Select(b => b.name));
	}

	[Fact]
	public void EscapeAsksToExitNoGoesBackYesQuits()
	{
		Play.Start();
		// Two frames are enough to hold Escape, because only the first one counts as a key press.
		Play.Hold(KeyCode.Escape, 2);
		Assert.Contains(" Do You Wish To Exit??? ", Host.Labels);
		Play.Click("noButtonStyle");
		Assert.Equal(GameMenu, GameEventsManager.GameState);
		Play.Hold(KeyCode.Escape, 2);
		Play.Click("yesButtonStyle");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void MoreGamesShowsAVideoAdAndLogsItsResult()
	{
		Play.Start();
		Play.Click("moreGamesButtonStyle");
		Assert.Equal(new[] { "ads: video ad", "Finished" }, Host.Said.SkipWhile(s => s != "ads: video ad"));
	}

	[Fact]
	public void RateOpensTheStoreAddress()
	{
		Play.Start();
		Play.Click("rateAppButtonStyle");
		Assert.Single(Host.Said, s => s.StartsWith("open: http://market.android.com/search?q="));
	}

	[Fact]
	public void PlayCountsDownThenStartsTheRun()
	{
		Play.Start();
		Play.Click("playButtonStyle");
		Assert.Equal(1, Play.Said("admob: banner shown"));
		Host.Run(1);
		// The first four labels belong to the HUD, so skipping them leaves the countdown.
		Assert.Equal(new[] { " READY ", "4" }, Host.Labels.Skip(4));
		foreach (string number in new[] { "3", "2", "1", " GO..!!" })
		{
			Host.Run(number == "3" ? 30 : 60);
			Assert.Equal(number, Host.Labels.Last());
		}
		Assert.Equal(GameReady, GameEventsManager.GameState);
		Host.Run(30);
		Assert.Equal(GameStart, GameEventsManager.GameState);
		Assert.True(GamePlaySound.isPlaying("BgSound"));
	}

	[Fact]
	public void DrivingCoversDistanceAndScoreAndTheHudShowsThem()
	{
		Play.ToRun();
		float y = Play.Hero.transform.position.y;
		Host.Run(60);
		Assert.True(Play.Hero.transform.position.y > y + 10f);
		Assert.True(CarMovement.distanceCovered > 10f && CarMovement.score > 100);
		// The HUD's first four labels are the coin count, "5", the score and "5 X ".
		Assert.Equal(new[] { CoinGeneration.coinCount.ToString(), "5", CarMovement.score.ToString(), "5 X " }, Host.Labels.Take(4));
	}

	[Fact]
	public void ArrowsAndTiltSteerWithinTheRoad()
	{
		Play.ToRun();
		Host.Tilt = new Vector3(0.05f, 0f, 0f);
		Host.Run(30);
		// A tilt of 0.05 is too small to steer, so x stays at 0.
		Assert.Equal(0f, Play.Hero.transform.position.x);
		Play.Hold(KeyCode.RightArrow, 20);
		Assert.True(Play.Hero.transform.position.x > 0.5f);
		Play.Hold(KeyCode.RightArrow, 60);
		// Holding right stops the car between 1.45 and 1.51 instead of letting it leave the road.
		Assert.InRange(Play.Hero.transform.position.x, 1.45f, 1.51f);
		Host.Tilt = new Vector3(-0.5f, 0f, 0f);
		Host.Run(60);
		Assert.True(Play.Hero.transform.position.x < 0f);
	}

	[Fact]
	public void NitroByKeyOrLeftTouchRaisesTheSpeedThenEasesBack()
	{
		Play.ToRun();
		Play.Hold(KeyCode.N, 120);
		Assert.True(Play.Car.nitroRender.enabled);
		// Nitro holds the speed at 1.5 times the base speed, within 0.05.
		Assert.InRange(Play.Car.carSpeed, 1.5f * Play.Car.speed - 0.05f, 1.5f * Play.Car.speed + 0.05f);
		Host.Run(90);
		Assert.False(Play.Car.nitroRender.enabled);
		Assert.InRange(Play.Car.carSpeed, Play.Car.speed - 0.05f, Play.Car.speed + 0.05f);
		// x 100 lies in the left half of the 480-pixel screen, which triggers nitro.
		Host.Touches.Add(new Touch { position = new Vector2(100f, 300f), phase = TouchPhase.Stationary });
		Host.Run(30);
		Assert.True(Play.Car.nitroRender.enabled && Play.Car.carSpeed > Play.Car.speed + 1f);
	}

	[Fact]
	public void MissileExplodesATrafficCarAndHidesAFiveCarRowCar()
	{
		Play.ToRun();
		GameObject car = Play.Obstacle("Car1", 0f, 6f);
		Play.Hold(KeyCode.S, 5);
		// Firing spends one of the five missiles.
		Assert.Equal(4, CarMovement.missileCount);
		Host.Run(10);
		Assert.Equal(1, Play.Said("sound: explosion"));
		Assert.Contains(car, Play.Pooling.obstaclePoolList);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Host.Run(60);
		Assert.Null(GameObject.Find("Explosion(Clone)"));

		GameObject row = Play.Obstacle("FiveCar", 0f, 6f);
		// x 400 lies in the right half, which fires a missile.
		Host.Touches.Add(new Touch { position = new Vector2(400f, 300f), phase = TouchPhase.Began });
		Host.Run(1);
		Host.Touches.Clear();
		Host.Run(10);
		GameObject middle = row.GetComponent<FiveCarManager>().carList[2];
		// The middle car, carList[2] at x 0, is in the missile's path. It stays in place but is
		// hidden and stops colliding.
		Assert.False(middle.GetComponent<SpriteRenderer>().enabled || middle.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(3, CarMovement.missileCount);
	}

	[Fact]
	public void TrafficRowsArePlacedAheadPooledWhenPassedAndUsedAgain()
	{
		Play.ToRun(firstTime: 0);
		Host.Run(60);
		Assert.NotEmpty(ObstacleGeneration.activeObstacleList);
		Assert.All(ObstacleGeneration.activeObstacleList, o => Assert.True(o.transform.position.y > Play.Hero.transform.position.y));
		GameObject first = ObstacleGeneration.activeObstacleList[0];
		// With the hero's box off, rows pass without a crash and can be followed all the way to
		// the pool.
		Play.Hero.GetComponent<BoxCollider2D>().enabled = false;
		while (!Play.Pooling.obstaclePoolList.Contains(first))
		{
			Host.Run(1);
		}
		// Pooled rows are parked at y -100.
		Assert.Equal(-100f, first.transform.position.y);
		while (!ObstacleGeneration.activeObstacleList.Contains(first))
		{
			Host.Run(1);
		}
		Assert.True(first.transform.position.y > Play.Hero.transform.position.y);
	}

	[Fact]
	public void CrashesCostLivesAndTheLastEndsTheGame()
	{
		Play.ToRun();
		Play.Obstacle("Car1", 0f, 0.5f);
		Host.Run(30);
		// One crash costs one of five lives and plays the hit sound.
		Assert.Equal(4, CarMovement.carLife);
		Assert.Equal(1, Play.Said("sound: carHit"));
		Assert.True(Play.Car.hitBlastRender.enabled || Play.Car.carSpeed < 2f);
		CarMovement.carLife = 1;
		Play.Obstacle("Car2", 0f, 0.5f);
		Host.Run(30);
		Assert.Equal(GameEventsManager.eGameEventSignals.GameOver, GameEventsManager.GameState);
		// Game over stores the final score as the best score.
		Assert.Equal(CarMovement.score, PlayerPrefs.GetInt("BestScore", 0));
	}

	[Fact]
	public void GameOverShowsTheScoresAndRestartsOrGoesHome()
	{
		Play.ToRun();
		Host.Run(30);
		CoinGeneration.coinCount = 2;
		// Setting the lives to zero directly is enough to end the game.
		CarMovement.carLife = 0;
		Host.Run(20);
		Assert.Equal(new[] { "SCORE : ", "HIGHSCORE : ", "COINS : ", CarMovement.score.ToString(), GameOver.bestScore.ToString(), "2" }, Host.Labels);
		Host.Run(30);
		// The menu already showed one interstitial, so the count minus one is the game-over ad.
		Assert.Equal(1, Play.Said("admob: interstitial shown") - 1);
		Play.Click("restartButtonStyle");
		Host.Run(1);
		Assert.Equal(GameReady, GameEventsManager.GameState);
		// A restart resets the HUD and starts the countdown again.
		Assert.Equal(new[] { "0", "5", "0", "5 X ", " READY ", "4" }, Host.Labels);
		Host.Run(250);
		CarMovement.carLife = 0;
		Host.Run(20);
		Play.Click("homeButtonStyle");
		Host.Run(1);
		Assert.Equal(MenuButtons, Host.Buttons.Select(b => b.name));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartOrHomeLeaveIt()
	{
		Play.ToRun();
		Play.Click("pauseButton");
		float y = Play.Hero.transform.position.y;
		Host.Run(30);
		// With timeScale at 0 each frame's deltaTime is 0, so the hero does not move.
		Assert.Equal(y, Play.Hero.transform.position.y);
		Host.Said.Clear();
		Play.Click("resumeButtonStyle");
		Assert.Equal(1, Play.Said("admob: interstitial shown"));
		Host.Run(242);
		Assert.Equal(GameStart, GameEventsManager.GameState);
		Host.Run(30);
		Play.Hold(KeyCode.Escape, 1);
		Host.Run(1);
		Assert.Equal(0f, Time.timeScale);
		Play.Click("restartButtonStyle");
		Host.Run(1);
		Assert.Equal(new[] { "0", "5", "0", "5 X ", " READY ", "4" }, Host.Labels);
		Play.Hold(KeyCode.Escape, 250);
		Play.Click("homeButtonStyle");
		Host.Run(1);
		Assert.Equal(MenuButtons, Host.Buttons.Select(b => b.name));
	}

	[Fact]
	public void CoinsArePlacedAheadCountedOnceAndComeBack()
	{
		Play.ToRun();
		GameObject coin = GameObject.Find("Game").GetComponent<CoinGeneration>().coinPoolList[1];
		// The second coin starts 12 units up the road.
		Assert.Equal(12f, coin.transform.position.y, 3);
		Play.Hero.transform.position = new Vector3(coin.transform.position.x, Play.Hero.transform.position.y, 0f);
		Host.Run(60);
		Assert.Equal(1, CoinGeneration.coinCount);
		Assert.False(coin.GetComponent<SpriteRenderer>().enabled);
		Play.Hero.transform.position = new Vector3(coin.transform.position.x, coin.transform.position.y - 2f, 0f);
		Host.Run(10);
		// Passing the spent coin again does not count it a second time.
		Assert.Equal(1, CoinGeneration.coinCount);
		Host.Run(130);
		Assert.Equal(1, CoinGeneration.coinCount);
		Assert.True(coin.GetComponent<SpriteRenderer>().enabled);
		// After the wait the coin is back at y 0 and visible again.
		Assert.Equal(0f, coin.transform.position.y);
	}

	[Fact]
	public void MissilePackIsPlacedEvery430UnitsAndGivesFiveMissiles()
	{
		Play.ToRun();
		GameObject pack = GameObject.Find("MissileIcon");
		// y 859 is just short of 860, twice 430.
		Play.Hero.transform.position = new Vector3(0f, 859f, 0f);
		Host.Run(10);
		Assert.Equal(1.3f, System.Math.Abs(pack.transform.position.x), 3);
		Assert.True(pack.transform.position.y > 870f);
		Play.Hero.transform.position = new Vector3(pack.transform.position.x, Play.Hero.transform.position.y, 0f);
		Host.Run(60);
		// The pack adds five to the five the run started with.
		Assert.Equal(10, CarMovement.missileCount);
	}

	[Fact]
	public void RoadPieceLeftBehindMovesToTheFront()
	{
		Play.ToRun();
		Transform[] pieces = GameObject.Find("Roads").GetComponentsInChildren<Transform>().Where(t => t.gameObject.name.EndsWith("(Clone)")).ToArray();
		// The three road pieces are laid 20 units apart, matching each piece's EndRoad offset.
		Assert.Equal(new[] { 0f, 20f, 40f }, pieces.Select(p => p.position.y));
		Play.Hero.transform.position = new Vector3(0f, 28f, 0f);
		Host.Run(1);
		// At y 28 the piece at 0 is left behind, so it jumps to 60, 20 past the last piece.
		Assert.Equal(new[] { 60f, 20f, 40f }, pieces.Select(p => p.position.y));
	}

	[Fact]
	public void TutorialShowsItsLinesOnTheFirstRunOnly()
	{
		Play.ToRun(firstTime: 1);
		Host.Run(185);
		Assert.Equal(new[] { "Tilt Screen", "To", "Steer" }, Host.Labels.Skip(4));
		// The first run clears the FirstTime flag.
		Assert.Equal(0, PlayerPrefs.GetInt("FirstTime", 1));
		Play.Hero.GetComponent<BoxCollider2D>().enabled = false;
		Host.Run(450);
		Assert.Equal(new[] { "Touch & Hold", "Left-Half", "To Active Nitro" }, Host.Labels.Skip(4));
		Host.Run(450);
		Assert.Equal(new[] { "Tap", "Right-Half", "To Shoot" }, Host.Labels.Skip(4));
		Host.Run(450);
		Assert.Equal(new[] { "Good Job.." }, Host.Labels.Skip(4));
		Host.Run(150);
		Assert.Equal(new[] { "Now You're", "Ready To", "PLAY!!" }, Host.Labels.Skip(4));
		Play.Hold(KeyCode.Escape, 1);
		Host.Run(1);
		Play.Click("restartButtonStyle");
		Host.Run(430);
		// After the restart only the four HUD labels remain, because the tutorial does not show
		// again.
		Assert.Equal(4, Host.Labels.Count);
	}

	[Fact]
	public void BannerShowsOnPlayAndHidesInTheMenuInterstitialShowsAfterTwoSeconds()
	{
		Play.Start();
		Assert.Equal(1, Play.Said("admob: banner hidden"));
		Host.Run(58);
		Assert.Equal(0, Play.Said("admob: interstitial shown"));
		Host.Run(2);
		// The menu's interstitial appears after 60 frames, two seconds.
		Assert.Equal(1, Play.Said("admob: interstitial shown"));
		Play.Click("playButtonStyle");
		Assert.Equal(1, Play.Said("admob: banner shown"));
		Host.Run(242);
		Play.Click("pauseButton");
		Play.Click("homeButtonStyle");
		Host.Run(1);
		Assert.Equal(2, Play.Said("admob: banner hidden"));
	}
}
