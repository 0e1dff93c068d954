/*
 * Holds spare obstacle objects and hands them out by name, creating a new one from Resources when
 * none match. Pattern holds one row's five lane names and an extra gap.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstaclePooling : MonoBehaviour {

	public GameObject parent;
	public List<GameObject> obstaclePoolList;

	// Use this for initialization
	void Start () {
		obstaclePoolList= new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Pooled objects are grouped under parent until requested again.
	/// </summary>
	public void AddObstacleInPool(GameObject obj) {
		obj.transform.parent = null;
		obj.transform.parent = parent.transform;
		obstaclePoolList.Add(obj);
	}

	/// <summary>
	/// Linear search returns the first match, detached from its parent.
	/// </summary>
	public GameObject RemoveObstacleFromPool(string name) {
		for(int i=0;i<obstaclePoolList.Count;i++) {
			if(obstaclePoolList[i].name==name) {
				GameObject obj = obstaclePoolList[i];
				obstaclePoolList[i].transform.parent = null;
				obstaclePoolList.Remove(obstaclePoolList[i]);
				return obj;
			}
		}
		// With no match, a new instance is parked at y -100 and named as requested, so later name
		// lookups and the FiveCar check match it.
		GameObject newObstacle = Instantiate(Resources.Load(name)) as GameObject;
		newObstacle.transform.position = new Vector3(0, -100, 0);
		newObstacle.name = name;
		return newObstacle;
	}
}
/// <summary>
/// Lanes default to the "Empty" marker that SetObstacle skips; distance defaults to 0.
/// </summary>
public class Pattern{
	public string extremeLeft;
	public string left;
	public string centre;
	public string right;
	public string extremeRight;
	public float distance;

	public Pattern() {
		extremeLeft = "Empty";
		left = "Empty";
		centre = "Empty";
		right = "Empty";
		extremeRight = "Empty";
		distance = 0;
	}
}
