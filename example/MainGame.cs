using System.Reflection;
using UnityEngine;

/// <summary>
/// Scene "MainGame" and its prefabs, built as the Unity editor would have laid them out. Art is blank.
/// </summary>
public static class MainGame {

	/// <summary>Registers the prefabs and the scene, then loads it.</summary>
	public static void Load()
	{
		// These five cars share one size, 0.5 wide by 1 long, and one zig-zag speed of 3.
		foreach (string name in new[] { "Car1", "Car2", "Car3", "Car4", "DirtCar" })
		{
			Host.AddPrefab(TrafficCar(name, 0.5f, 1f, 3f));
		}
		// The bike is narrower and faster than the cars, and the trucks are wider, longer and
		// slower.
		Host.AddPrefab(TrafficCar("Bike1", 0.3f, 0.7f, 3.5f));
		Host.AddPrefab(TrafficCar("MTruck1", 0.6f, 1.8f, 2.5f));
		Host.AddPrefab(TrafficCar("MTruck2", 0.6f, 1.8f, 2.5f));

		GameObject fiveCar = new GameObject("FiveCar");
		FiveCarManager manager = fiveCar.AddComponent<FiveCarManager>();
		manager.speed = 3f;
		manager.carList = new System.Collections.Generic.List<GameObject>();
		for (int i = 0; i < 5; i++)
		{
			// Offsets run -1.4 + 0.7·i, so i = 0..4 gives x = -1.4, -0.7, 0, 0.7 and 1.4, the same
			// span as the traffic cars' zig-zag limits. The middle car, i = 2, sits at x 0.
			GameObject car = Obstacle(Child(fiveCar, "FiveCarChild" + (i + 1), -1.4f + 0.7f * i, 0f), 0.5f, 1f);
			car.AddComponent<FiveCarChildController>();
			manager.carList.Add(car);
		}
		// AddPrefab walks the whole hierarchy, so the five child cars leave the scene together
		// with the row.
		Host.AddPrefab(fiveCar);

		GameObject explosion = new GameObject("Explosion");
		explosion.AddComponent<SpriteRenderer>();
		explosion.AddComponent<Explosion>();
		Host.AddPrefab(explosion);
		// Each road piece carries an "EndRoad" marker 20 units ahead of its own position.
		Host.AddPrefab(Road("Road"));
		Host.AddPrefab(Road("SeaRoad"));

		// Host.Load unloads the roots that are not kept, runs Build, and only then wakes the new
		// behaviours.
		Host.AddScene("MainGame", Build);
		Host.Load("MainGame");
	}

	static void Build()
	{
		// The ad object keeps itself across loads (DontDestroyOnLoad), so it is made once.
		if (GameObject.Find("AdMob") == null)
		{
			new GameObject("AdMob").AddComponent<GoogleAdmobServicesScript>();
		}

		GameObject game = new GameObject("Game");
		Sound(game, "BgSound", 30f, true);
		Sound(game, "carHit", 0.5f, false);
		Sound(game, "explosion", 1f, false);
		Sound(game, "ButtonClick", 0.2f, false);
		Sound(game, "menuMusicStart", 4f, false);
		Sound(game, "menuMusicLoop", 8f, true);
		game.AddComponent<GamePlaySound>();
		game.AddComponent<ObstaclePooling>().parent = new GameObject("ObstaclePool");
		ObstacleGeneration obstacleGeneration = game.AddComponent<ObstacleGeneration>();
		CoinGeneration coinGeneration = game.AddComponent<CoinGeneration>();
		game.AddComponent<RoadPooling>().roadParent = new GameObject("Roads");
		game.AddComponent<InputProcessor>();
		Fill(game.AddComponent<HUD>());
		Fill(game.AddComponent<MainMenu>());
		Fill(game.AddComponent<PauseMenu>());
		Fill(game.AddComponent<GameOver>());

		// The car starts clear of the coins, missile and pack parked at the origin.
		GameObject hero = Box(new GameObject("HeroCar"), 0.5f, 1f, false);
		// Boxes overlap only when their centres are closer than half their summed lengths. For the
		// hero and a coin that is (1 + 0.3) / 2 = 0.65, and for the missile (1 + 0.5) / 2 = 0.75,
		// both less than 2.
		hero.transform.position = new Vector3(0f, 2f, 0f);
		CarMovement carMovement = hero.AddComponent<CarMovement>();
		Fill(carMovement);
		carMovement.speed = 6f;
		// The hero is moved before its children are made, because Child places each one relative
		// to the parent's current position. The camera therefore lands at y 5.
		carMovement.nitroRender = Child(hero, "Nitro", 0f, -0.8f).AddComponent<SpriteRenderer>();
		carMovement.hitBlastRender = Child(hero, "HitBlast", 0f, 0.5f).AddComponent<SpriteRenderer>();
		GameObject mainCamera = Child(hero, "Main Camera", 0f, 3f);
		// Camera.main looks up the object with this tag that also has a Camera.
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();

		carMovement.missile = Box(new GameObject("Missile"), 0.2f, 0.5f, false);
		carMovement.missile.tag = "Missile";
		carMovement.missile.AddComponent<Missile>().speed = 20f;

		for (int i = 1; i <= 3; i++)
		{
			// Coins are triggers, so touching the hero sends OnTriggerEnter2D instead of
			// OnCollisionEnter2D.
			GameObject coin = Box(new GameObject("Coin" + i), 0.3f, 0.3f, true);
			coin.AddComponent<SpriteRenderer>();
			coin.AddComponent<CoinCollection>();
			coinGeneration.coinPoolList.Add(coin);
		}
		Box(new GameObject("MissileIcon"), 0.4f, 0.4f, true).AddComponent<MissileIcon>();

		// These fields are set inside Build, before Host.Load wakes the scene.
		obstacleGeneration.target = hero;
		coinGeneration.target = hero;
	}

	/// <summary>
	/// The car zig-zags between x -1.4 and 1.4 at the given speed.
	/// </summary>
	static GameObject TrafficCar(string name, float width, float length, float speed)
	{
		GameObject car = Obstacle(new GameObject(name), width, length);
		CarZigZag zigZag = car.AddComponent<CarZigZag>();
		zigZag.speed = speed;
		zigZag.switchingProbability = 3f;
		zigZag.xLeftExtremePoint = -1.4f;
		zigZag.xRightExtremePoint = 1.4f;
		return car;
	}

	static GameObject Obstacle(GameObject car, float width, float length)
	{
		car.tag = "Obstacles";
		car.AddComponent<SpriteRenderer>();
		return Box(car, width, length, false);
	}

	static GameObject Road(string name)
	{
		GameObject road = new GameObject(name);
		road.AddComponent<SpriteRenderer>();
		Child(road, "EndRoad", 0f, 20f);
		return road;
	}

	/// <summary>
	/// Size is the full width and length. Overlap tests use half of the summed sizes.
	/// </summary>
	static GameObject Box(GameObject go, float width, float length, bool isTrigger)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, length);
		box.isTrigger = isTrigger;
		return go;
	}

	/// <summary>
	/// The world position is copied once from the parent, so moving the parent later moves the
	/// child only through the transform's own parenting.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float x, float y)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position + new Vector3(x, y, 0f);
		return child;
	}

	/// <summary>
	/// Length is in seconds. At 30 frames a second, a 4 s clip counts as playing for 120 frames
	/// unless it loops.
	/// </summary>
	static void Sound(GameObject go, string clip, float length, bool loop)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip, length);
		source.loop = loop;
	}

	/// <summary>Each style and texture field gets a blank one named after the field.</summary>
	static void Fill(MonoBehaviour behaviour)
	{
		// Only public fields are filled. Since GUI.Button reports a style's or texture's name,
		// each button shows up under its field name.
		foreach (FieldInfo field in behaviour.GetType().GetFields())
		{
			if (field.FieldType == typeof(GUIStyle))
			{
				field.SetValue(behaviour, new GUIStyle { name = field.Name, fontSize = 24 });
			}
			else if (field.FieldType == typeof(Texture2D))
			{
				field.SetValue(behaviour, new Texture2D(1, 1) { name = field.Name });
			}
		}
	}
}
