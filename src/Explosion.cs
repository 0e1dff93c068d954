using UnityEngine;

/// <summary>
/// Explosion effect, removed once the player is over 4 units past it.
/// </summary>
public class Explosion : MonoBehaviour {

	GameObject heroCar;

	// Use this for initialization
	void Start () 
	{
		heroCar = GameObject.Find("HeroCar");	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (heroCar.transform.position.y - transform.position.y > 4f)
		{
			Destroy(gameObject);
		}
	}
}
