/*
 * Moves a pooled obstacle car up the road at its own speed while carStart is set and the game is
 * running. When it is within 8 units ahead of the hero car, it rolls once for a lane change, then
 * slides sideways to a random x while leaning. When it falls more than 4 units behind the hero or
 * is hit by a missile, it resets its flags and parks at its starting x and y -100. It then leaves
 * ObstacleGeneration.activeObstacleList and is handed back to ObstaclePooling.
 */
using UnityEngine;

public class CarZigZag : MonoBehaviour {

	public float speed;
	Transform heroCarTransform;
	ObstaclePooling obstaclePooling;

	float initialPositionX;
	bool switchLane;
	/// <summary>
	/// Guarantees a single lane-change roll per run down the road; it is cleared on recycle.
	/// </summary>
	bool checkOnce;
	public bool carStart;
	float xSpeed;
	float xSwitchingDistance;
	/// <summary>
	/// Compared with Random.Range(1, 11), which gives 1..10, so the value reads as tenths: 3 means
	/// a 30% chance.
	/// </summary>
	public float switchingProbability;
	public float xRightExtremePoint;
	public float xLeftExtremePoint;

	// Use this for initialization
	void Start () {
	
		heroCarTransform = GameObject.Find("HeroCar").transform;
		obstaclePooling = GameObject.Find("Game").GetComponent<ObstaclePooling>();
		checkOnce = false;
		initialPositionX = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (carStart && GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameStart)
		{
			// Clamps x to [xLeftExtremePoint, xRightExtremePoint] every frame.
			if (transform.position.x < xLeftExtremePoint)
			{
				transform.position = new Vector3(xLeftExtremePoint, transform.position.y, transform.position.z);
			}
			if (transform.position.x > xRightExtremePoint)
			{
				transform.position = new Vector3(xRightExtremePoint, transform.position.y, transform.position.z);
			}

			// The list check keeps a car that is already recycled from being returned to the pool
			// twice.
			if (heroCarTransform.position.y - transform.position.y > 4f && ObstacleGeneration.activeObstacleList.Contains(this.gameObject))
			{
				switchLane = false;
				checkOnce = false;
				transform.position = new Vector3(initialPositionX, -100f, 0f);
				ObstacleGeneration.activeObstacleList.Remove(this.gameObject);
				obstaclePooling.AddObstacleInPool(this.gameObject);
				carStart = false;
			}
			else
			{
				transform.Translate(0f, speed * Time.deltaTime, 0f);
			}

			if (transform.position.y - heroCarTransform.position.y < 8f && ObstacleGeneration.activeObstacleList.Contains(this.gameObject)
				&& !switchLane && !checkOnce)
			{
				checkOnce = true;
				if (Random.Range(1, 11) <= switchingProbability)
				{
					switchLane = true;
					SetSwitchingLaneParameters();
				}
			} 

			// The sign of xSpeed gives the direction. The car moves until x passes
			// xSwitchingDistance, leaning -10 when moving right or +10 when moving left (only
			// inside ±0.9), then straightens.
			if (switchLane)
			{
				if (xSpeed > 0f)
				{
					if (transform.position.x < xSwitchingDistance)
					{
						transform.Translate(xSpeed * Time.deltaTime, 0f, 0f);
						transform.eulerAngles = transform.position.x <= 0.9f ?
							new Vector3(0f, 0f, Mathf.LerpAngle(transform.eulerAngles.z, -10f, 0.1f)) : transform.eulerAngles;
					}
					else
					{
						if (transform.eulerAngles.z != 0f)
						{
							transform.eulerAngles = new Vector3(0f, 0f, Mathf.LerpAngle(transform.eulerAngles.z, 0f, 0.1f));
						}
					}
				}
				else
				{
					if (transform.position.x > xSwitchingDistance)
					{
						transform.Translate(xSpeed * Time.deltaTime, 0f, 0f);
						transform.eulerAngles = transform.position.x >= -0.9f ?
							new Vector3(0f, 0f, Mathf.LerpAngle(transform.eulerAngles.z, 10f, 0.1f)) : transform.eulerAngles;
					}
					else
					{
						if (transform.eulerAngles.z != 0f)
						{
							transform.eulerAngles = new Vector3(0f, 0f, Mathf.LerpAngle(transform.eulerAngles.z, 0f, 0.1f));
						}
					}
				}
			}

		}

	}

	void SetSwitchingLaneParameters()
	{
		// Random.Range(0, 11) gives 0..10, so 9 times in 11 the target lies on the hero's side.
		// For example, with the hero to the right, the target is in [0.5, xRightExtremePoint].
		// When both x values are equal, neither branch runs and xSwitchingDistance and xSpeed keep
		// their earlier values.
		if (heroCarTransform.position.x - transform.position.x > 0)
		{
			if (Random.Range(0, 11) <= 8)
			{
				xSwitchingDistance = Random.Range(0.5f, xRightExtremePoint);
				xSpeed = 1.5f;
			}
			else
			{
				xSwitchingDistance = Random.Range(xLeftExtremePoint, -0.5f);
				xSpeed = -1.5f;
			}
		}
		if (heroCarTransform.position.x - transform.position.x < 0)
		{
			if (Random.Range(0, 11) <= 8)
			{
				xSwitchingDistance = Random.Range(xLeftExtremePoint, -0.5f);
				xSpeed = -1.5f;
			}
			else
			{
				xSwitchingDistance = Random.Range(0.5f, xRightExtremePoint);
				xSpeed = 1.5f;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		// Same recycle steps as the fall-behind case, plus an explosion left at the car's
		// position.
		if (collision.collider.tag == "Missile")
		{
			GamePlaySound.play("explosion");
			GameObject explosion = Instantiate(Resources.Load("Explosion")) as GameObject;
			explosion.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
			switchLane = false;
			checkOnce = false;
			transform.position = new Vector3(initialPositionX, -100f, 0f);
			ObstacleGeneration.activeObstacleList.Remove(this.gameObject);
			obstaclePooling.AddObstacleInPool(this.gameObject);
			carStart = false;
		}
	}

}
