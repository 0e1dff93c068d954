/*
 * Counts a coin once when the hero touches it by hiding its sprite, and shows the sprite again
 * once the coin is more than 25 units behind the hero, ready to be placed again.
 */
using UnityEngine;

public class CoinCollection : MonoBehaviour {

	GameObject target;

	// Use this for initialization
	void Start () {
		target = GameObject.Find("HeroCar");
	}
	
	// Update is called once per frame
	void Update () {
	
		if (target.transform.position.y - transform.position.y > 25f)
		{
			GetComponent<SpriteRenderer>().enabled = true;
		}

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Checking the renderer stops a hidden coin from being counted twice.
		if (other.name == "HeroCar" && GetComponent<SpriteRenderer>().enabled)
		{
			GetComponent<SpriteRenderer>().enabled = false;
			CoinGeneration.coinCount ++;
		}
	}
}
