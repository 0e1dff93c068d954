/*
 * Moves one car of a five-car row forward at its own speed, which starts at 0 and is raised by
 * FiveCarManager, and stops it once it is more than 3 units ahead of its parent. A missile hit
 * leaves an explosion and disables the script, sprite and collider; the manager turns them back on
 * when it recycles the row.
 */
using UnityEngine;

public class FiveCarChildController : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () 
	{
		speed = 0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameStart)
		{
			transform.Translate(0f, speed * Time.deltaTime, 0f);

			if (transform.position.y - transform.parent.position.y > 3f)
			{
				speed = 0f;
			}

		}	
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.collider.tag == "Missile")
		{
			GameObject explosion = Instantiate(Resources.Load("Explosion")) as GameObject;
			explosion.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
			this.enabled = false;
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}
}
