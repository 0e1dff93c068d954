/*
 * Moves a single reusable missile ahead of the hero car once it has been fired. While idle it sits
 * at the origin; fire starts it from just in front of the car, and it resets either after hitting
 * an obstacle or after getting more than 12 units ahead of the car.
 */
using UnityEngine;

public class Missile : MonoBehaviour {

	public float speed;
	Transform heroCarTransform;
	bool start = false;
	// Use this for initialization
	void Start () 
	{
		heroCarTransform = GameObject.Find ("HeroCar").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// x is clamped to [-1.5, 1.5], keeping the missile inside the road's width.
		if (transform.position.x < -1.5f) 
		{
			transform.position = new Vector3(-1.5f, transform.position.y, transform.position.z);
		}
		if (transform.position.x > 1.5f) 
		{
			transform.position = new Vector3(1.5f, transform.position.y, transform.position.z);
		}
		if (start) 
		{
			transform.Translate (0, speed * Time.deltaTime, 0);
		}
		// A missile more than 12 units ahead of the car is treated as spent and returned to idle.
		if (transform.position.y - heroCarTransform.position.y > 12) 
		{
			start = false;
			transform.position = new Vector3 (0, 0, 0);
		}
	}

	public void fire()
	{
		// A second fire while one is in flight is ignored and uses no ammunition.
		if (!start) 
		{
			CarMovement.missileCount --;
			start = true;
			// Launches 0.7 units in front of the car, at the car's x.
			transform.position = new Vector3(heroCarTransform.position.x, heroCarTransform.position.y+0.7f, 0);
		}
	}

	void OnCollisionEnter2D(Collision2D collision) 
	{
		if (collision.collider.tag == "Obstacles") 
		{
			start = false;
			transform.position = new Vector3 (0, 0, 0);
		}
	}
}
