/*
 * Places a missile pickup ahead of the hero car at regular distances and gives 5 missiles when the
 * car touches it. The activate flag keeps one pickup from being placed again until it is collected
 * or left behind.
 */
using UnityEngine;

public class MissileIcon : MonoBehaviour {

	GameObject heroCar;
	bool activate = false;
	// Use this for initialization
	void Start () 
	{
		heroCar = GameObject.Find ("HeroCar");
		activate = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (heroCar.transform.position.y < 8000) 
		{
			// A pickup is placed when the car's y is just past a multiple of 430: at y = 862, 862
			// % 430 = 2, which is inside (0, 5), so one spawns at y 874.
			if (heroCar.transform.position.y % 430 > 0) 
			{
				if(heroCar.transform.position.y % 430 < 5 && !activate)
				{
					activate = true;
					// Random.Range with ints excludes 11, giving 1 to 10, so 5 of the 10 values
					// place it in the left lane.
					if(Random.Range(1,11) < 6)
					{
						transform.position = new Vector3(-1.3f, heroCar.transform.position.y + 12, 0);
					}else
					{
						transform.position = new Vector3(1.3f, heroCar.transform.position.y + 12, 0);
					}
				}
			}
		}
		// Once the car is 4 units past it, the pickup is parked at the origin and can be placed
		// again.
		if (heroCar.transform.position.y - transform.position.y > 4) 
		{
			transform.position = new Vector3(0, 0, 0);
			activate = false;
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "HeroCar" )
		{
			activate = false;
			transform.position = new Vector3(0, 0, 0);
			CarMovement.missileCount += 5;
		}
	}
	
}
