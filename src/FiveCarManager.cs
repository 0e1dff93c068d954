/*
 * Moves a row of child cars up the road at a shared speed. The first time the row is within 7
 * units ahead of the hero car, it adds 1.5 to the speed of one random child so that car pulls
 * ahead. Once the row is more than 6 units behind the hero, it parks at its starting x and y -100,
 * is handed back to the pool, and restores every child.
 */
using UnityEngine;
using System.Collections.Generic;

public class FiveCarManager : MonoBehaviour {

	public List<GameObject> carList; 
	public float speed;
	public bool carStart;
	int selectedCarIndex;
	Transform heroCarTransform;
	float initialPositionX;
	ObstaclePooling obstaclePooling;
	bool checkOnce;

	// Use this for initialization
	void Start () {
	
		heroCarTransform = GameObject.Find("HeroCar").transform;
		initialPositionX = transform.position.x;
		obstaclePooling = GameObject.Find("Game").GetComponent<ObstaclePooling>();

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (carStart && GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameStart)
		{
			if (heroCarTransform.position.y - transform.position.y > 6f && ObstacleGeneration.activeObstacleList.Contains(this.gameObject))
			{
				transform.position = new Vector3(initialPositionX, -100f, 0f);
				ObstacleGeneration.activeObstacleList.Remove(this.gameObject);
				obstaclePooling.AddObstacleInPool(this.gameObject);
				carStart = false;
				checkOnce = false;

				// Realign the car that pulled ahead with the row, in its own lane; it moved on its
				// own, so it is out of place.
				carList[selectedCarIndex].transform.position = new Vector3(carList[selectedCarIndex].transform.position.x, transform.position.y, transform.position.z);

				// Re-enables children that missile hits switched off and zeroes their speed for
				// the next run.
				for (int i = 0; i < carList.Count; i++)
				{
					carList[i].GetComponent<SpriteRenderer>().enabled = true;
					carList[i].GetComponent<BoxCollider2D>().enabled = true;
					carList[i].GetComponent<FiveCarChildController>().speed = 0f;
					carList[i].GetComponent<FiveCarChildController>().enabled = true;
				}

			}
			else
			{
				transform.Translate(0f, speed * Time.deltaTime, 0f);
			}
			
			// checkOnce limits this to one boost per run.
			if (carStart && transform.position.y - heroCarTransform.position.y < 7f && !checkOnce)
			{
				checkOnce = true;
				// The integer overload gives 0..4, so carList needs at least five entries.
				selectedCarIndex = Random.Range(0, 5);
				carList[selectedCarIndex].GetComponent<FiveCarChildController>().speed += 1.5f;
			}

		}
	}
}
