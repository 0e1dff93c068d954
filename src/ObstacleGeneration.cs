/*
 * Spawns rows of traffic ahead of the player as the run goes on. Each frame, Update checks
 * CarMovement's distance and how many obstacles are placed. It then calls GenerateObstacle, which
 * queues a random Pattern of up to five lane entries, and SetObstacle, which takes the oldest
 * queued pattern. SetObstacle places each named vehicle from ObstaclePooling at one shared height
 * above the last placed obstacle. The static activeObstacleList keeps placed objects in order,
 * sets the next row's height and caps generation; Start creates the lists, so it must run before
 * the first Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleGeneration : MonoBehaviour {

	/// <summary>
	/// Used only when no obstacle is active, as the height the first row is measured from.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// Vertical spacing between rows; GenerateObstacle overwrites it on every call with 7, 6 or 5
	/// as distance grows.
	/// </summary>
	public float distanceBetweenObstacle;
	/// <summary>
	/// Queue of generated patterns; SetObstacle always takes index 0.
	/// </summary>
	private List<Pattern> patternList;
	/// <summary>
	/// Static, so one list is shared by every instance and reachable from other classes; Start
	/// replaces it with an empty list.
	/// </summary>
	public static List<GameObject> activeObstacleList;
	ObstaclePooling obstaclePooling;

	// Use this for initialization
	void Start () {
		patternList = new List<Pattern>();
		activeObstacleList = new List<GameObject>();
		obstaclePooling = GameObject.Find("Game").GetComponent<ObstaclePooling>();
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing spawns until distance passes 10. Past that, firstTime 0 allows spawning at once;
		// otherwise distance must exceed 200, so 150 with firstTime 1 spawns nothing.
		if(CarMovement.distanceCovered>200 || CarMovement.firstTime == 0) {
			// The cap counts objects, not rows, and is checked before a row is added, so a
			// three-vehicle row placed at 11 leaves 14.
			if(activeObstacleList.Count<12 && CarMovement.distanceCovered>10) {
				// Generate then place in the same frame, so the queue is emptied again each time.
				GenerateObstacle();
				SetObstacle();
			}
		}
	}

	public void GenerateObstacle() {
		Pattern pattern = new Pattern();
		patternList.Add(pattern);
		//select random
		int rand = 3;
		// Integer Random.Range excludes its upper bound, so the tiers draw from cases 1-8, 1-17
		// and 1-25, each tier adding further patterns while rows come closer.
		if(CarMovement.distanceCovered<300) {
			rand = Random.Range(1, 9);
			distanceBetweenObstacle = 7.0f;
		}else if(CarMovement.distanceCovered<700) {
			rand = Random.Range(1, 18);
			distanceBetweenObstacle = 6.0f;
		}else {
			rand = Random.Range(1, 26);
			distanceBetweenObstacle = 5.0f;
		}
		// Each case fills one to three lanes; lanes left alone stay "Empty", and distance adds
		// extra gap before the row.
		switch(rand) {
		case 1:
			pattern.extremeLeft = "Car1";
			pattern.right = "Bike1";
			break;
		case 2:
			pattern.left = "Car1";
			break;
		case 3:
			pattern.centre = "Car2";
			break;
		case 4:
			pattern.right = "Car1";
			break;
		case 5:
			pattern.extremeRight = "Car1";
			pattern.left = "Bike1";
			break;
		case 6:
			pattern.centre = "Bike1";
			break;
		case 7:
			pattern.left = "Car2";
			pattern.extremeRight = "Car1";
			break;
		case 8:
			pattern.extremeRight = "Car2";
			break;
		case 9:
			pattern.centre = "Car3";
			break;
		case 10:
			pattern.extremeLeft = "Car4";
			pattern.right = "Bike1";
			break;
		case 11:
			pattern.extremeRight = "MTruck1";
			pattern.distance = 3.0f;
			break;
		case 12:
			pattern.left = "MTruck2";
			pattern.distance = 2.0f;
			break;
		case 13:
			pattern.right = "DirtCar";
			pattern.distance = 1.0f;
			break;
		case 14:
			pattern.extremeRight = "Car3";
			pattern.extremeLeft = "Car1";
			break;
		case 15:
			pattern.extremeLeft = "DirtCar";
			pattern.distance = 1.0f;
			break;
		case 16:
			pattern.centre = "FiveCar";
			break;
		case 17:
			pattern.extremeLeft = "MTruck1";
			pattern.extremeRight = "Bike1";
			break;
		case 18:
			pattern.left = "MTruck2";
			pattern.distance = 1.0f;
			break;
		case 19:
			pattern.right = "MTruck1";
			pattern.extremeLeft = "Car1";
			break;
		case 20:
			pattern.centre = "FiveCar";
			pattern.distance = 3.0f;
			break;
		case 21:
			pattern.left = "Car1";
			pattern.right = "Car2";
			pattern.extremeRight = "Bike1";
			break;
		case 22:
			pattern.extremeLeft = "DirtCar";
			pattern.extremeRight = "Car2";
			break;
		case 23:
			pattern.left = "Car3";
			pattern.distance = 2.0f;
			break;
		case 24:
			pattern.centre = "Car4";
			break;
		case 25:
			pattern.right = "Car3";
			pattern.distance = 1.0f;
			break;
		}
	}

	//SetObstacles
	public void SetObstacle() {
		// With nothing queued, nothing is placed.
		if(patternList.Count>0) {
			Pattern pattern = patternList[0];
			patternList.Remove(patternList[0]);

			float nextPosition = 0;
			// Example: the last active obstacle at y 20, spacing 6 and pattern.distance 2 give 28;
			// with none active, the target's y is used instead.
			if(activeObstacleList.Count==0) {
				nextPosition = target.transform.position.y+distanceBetweenObstacle +pattern.distance;
			}else {
				nextPosition = (activeObstacleList[activeObstacleList.Count-1].transform.position.y+distanceBetweenObstacle)+pattern.distance;
			}

			// Lanes sit at x -1.4, -0.7, 0, 0.7 and 1.4, all at the same nextPosition height.
			if(!pattern.extremeLeft.Equals("Empty") && pattern.extremeLeft!=null) {
				GameObject pObstacle = obstaclePooling.RemoveObstacleFromPool(pattern.extremeLeft);
				pObstacle.transform.position = new Vector3(-1.4f, nextPosition, 0);
				activeObstacleList.Add(pObstacle);

				//start obstacle
				if(pObstacle.name=="FiveCar") {
					pObstacle.GetComponent<FiveCarManager>().carStart = true;
				}else {
					pObstacle.GetComponent<CarZigZag>().carStart = true;
				}
			}

			if(!pattern.left.Equals("Empty") && pattern.left!=null) {
				GameObject pObstacle = obstaclePooling.RemoveObstacleFromPool(pattern.left);
				pObstacle.transform.position = new Vector3(-0.7f, nextPosition, 0);
				activeObstacleList.Add(pObstacle);

				//start obstacle
				if(pObstacle.name=="FiveCar") {
					pObstacle.GetComponent<FiveCarManager>().carStart = true;
				}else {
					pObstacle.GetComponent<CarZigZag>().carStart = true;
				}
			}
			if(!pattern.centre.Equals("Empty") && pattern.centre!=null) {
				GameObject pObstacle = obstaclePooling.RemoveObstacleFromPool(pattern.centre);
				pObstacle.transform.position = new Vector3(0, nextPosition, 0);
				activeObstacleList.Add(pObstacle);

				//start obstacle
				if(pObstacle.name=="FiveCar") {
					pObstacle.GetComponent<FiveCarManager>().carStart = true;
				}else {
					pObstacle.GetComponent<CarZigZag>().carStart = true;
				}
			}
			if(!pattern.right.Equals("Empty") && pattern.right!=null) {
				GameObject pObstacle = obstaclePooling.RemoveObstacleFromPool(pattern.right);
				pObstacle.transform.position = new Vector3(0.7f, nextPosition, 0);
				activeObstacleList.Add(pObstacle);

				//start obstacle
				if(pObstacle.name=="FiveCar") {
					pObstacle.GetComponent<FiveCarManager>().carStart = true;
				}else {
					pObstacle.GetComponent<CarZigZag>().carStart = true;
				}
			}
			if(!pattern.extremeRight.Equals("Empty") && pattern.extremeRight!=null) {
				GameObject pObstacle = obstaclePooling.RemoveObstacleFromPool(pattern.extremeRight);
				pObstacle.transform.position = new Vector3(1.4f, nextPosition, 0);
				activeObstacleList.Add(pObstacle);

				//start obstacle
				if(pObstacle.name=="FiveCar") {
					pObstacle.GetComponent<FiveCarManager>().carStart = true;
				}else {
					pObstacle.GetComponent<CarZigZag>().carStart = true;
				}
			}
		}
	}
}
