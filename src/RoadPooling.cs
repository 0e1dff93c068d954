/*
 * Builds a chain of three segments from one randomly chosen road prefab and recycles them into an
 * endless road. When the camera is more than 10 units above the first segment's EndRoad child,
 * that segment moves to the last segment's EndRoad position and becomes the last in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadPooling : MonoBehaviour {

	int roadSwitchCount ;
	List<GameObject> roadList;
	string roadType;
	public GameObject roadParent;
	// Use this for initialization
	void Awake () {
		roadList = new List<GameObject>();
		SelectRoad();

		// The first segment starts at the origin with z -10; the next two chain from its EndRoad.
		GameObject obj = Instantiate(Resources.Load(roadType)) as GameObject;
		obj.transform.position = new Vector3(0, 0, -10);
		obj.transform.parent = roadParent.transform;
		roadList.Add(obj);

		AddMoreRoadObjects();
		AddMoreRoadObjects();
	}
	
	// Update is called once per frame
	void Update () {
		// At most one segment is recycled per frame.
		if((Camera.main.transform.position.y - FindChildObject(roadList[0], "EndRoad").transform.position.y)>10) {
			GameObject passedRoad = roadList[0];
			roadList.Remove(roadList[0]);
			passedRoad.transform.position = FindChildObject(roadList[roadList.Count-1], "EndRoad").transform.position;
			roadList.Add(passedRoad);
		}
	}

	/// <summary>
	/// GetComponentsInChildren includes the parent itself; returns null when no object has that
	/// name.
	/// </summary>
	GameObject FindChildObject(GameObject parent, string child) {
		Transform[] objList = parent.GetComponentsInChildren<Transform>();
		foreach(Transform obj in objList) {
			if(obj.gameObject.name ==child) {
				return obj.gameObject;
			}
		}
		return null;
	}

	void SelectRoad() {
		// Range(1, 11) yields 1 to 10, so values 1 to 5 pick SeaRoad: an even split.
		if(Random.Range(1, 11)<6){
			roadType = "SeaRoad";
		}else {
			roadType = "Road";
		}
	}

	void AddMoreRoadObjects() {
		GameObject obj = Instantiate(Resources.Load(roadType)) as GameObject;
		obj.transform.parent = roadParent.transform;
		obj.transform.position = FindChildObject(roadList[roadList.Count-1], "EndRoad").transform.position;
		roadList.Add(obj);
	}
}
