/*
 * Reuses three pooled coins: each time the hero's y enters the window (0, 5) past a multiple of
 * 100, it places a random pattern of two or three coins 10 units ahead. Once all three coins are
 * more than 25 units behind the hero, it moves them to the origin and rearms placement. coinCount
 * is reset here at start and incremented by CoinCollection.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinGeneration : MonoBehaviour {

	public GameObject target;
	/// <summary>
	/// Indexes 0 to 2 are used directly, so the list needs at least three coins.
	/// </summary>
	public List<GameObject> coinPoolList = new List<GameObject>();
	/// <summary>
	/// Blocks further placement until the current coins have all been passed.
	/// </summary>
	bool coinActive;
	public static int coinCount;

	// Use this for initialization
	void Start () 
	{
		coinCount = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Patterns that use two coins leave the third where it was, which after a reset is y 0, so
		// it is soon behind the hero and does not hold up the check.
		if (target.transform.position.y - coinPoolList[0].transform.position.y > 25f)
		{

			if (target.transform.position.y - coinPoolList[1].transform.position.y > 25f)
			{
				if (target.transform.position.y - coinPoolList[2].transform.position.y > 25f)
				{
					coinActive = false;
					coinPoolList[0].transform.position = new Vector3(0f, 0f, coinPoolList[0].transform.position.z);
					coinPoolList[1].transform.position = new Vector3(0f, 0f, coinPoolList[1].transform.position.z);
					coinPoolList[2].transform.position = new Vector3(0f, 0f, coinPoolList[2].transform.position.z);
				}
			}
		}

		// Example: at hero y 203.2 the remainder is 3.2, so coins go to y 213.2. They all fall
		// behind after y 238.2, which allows the next placement near y 300.
		if (target.transform.position.y % 100f > 0 && target.transform.position.y % 100f < 5 && !coinActive)
		{
			coinActive = true;
			PlaceCoin();
		}
	}

	void PlaceCoin()
	{
		// The integer overload excludes the upper bound, giving patterns 1 to 6.
		int pattern = Random.Range(1, 7);
		
		switch (pattern)
		{
			case 1:
				coinPoolList[0].transform.position = new Vector3(-1.25f, target.transform.position.y + 10f, coinPoolList[0].transform.position.z);
				coinPoolList[1].transform.position = new Vector3(-0.5f, target.transform.position.y + 10f, coinPoolList[1].transform.position.z);
				break;
			case 2:
				coinPoolList[0].transform.position = new Vector3(-0.75f, target.transform.position.y + 10f, coinPoolList[0].transform.position.z);
				coinPoolList[1].transform.position = new Vector3(0f, target.transform.position.y + 10f, coinPoolList[1].transform.position.z);
				coinPoolList[2].transform.position = new Vector3(0.75f, target.transform.position.y + 10f, coinPoolList[2].transform.position.z);
				break;
			case 3:
				coinPoolList[0].transform.position = new Vector3(-1.25f, target.transform.position.y + 10f, coinPoolList[0].transform.position.z);
				coinPoolList[1].transform.position = new Vector3(-0.5f, target.transform.position.y + 10f, coinPoolList[1].transform.position.z);
				coinPoolList[2].transform.position = new Vector3(0.25f, target.transform.position.y + 10f, coinPoolList[2].transform.position.z);
				break;
			case 4:
				coinPoolList[0].transform.position = new Vector3(-0.25f, target.transform.position.y + 10f, coinPoolList[0].transform.position.z);
				coinPoolList[1].transform.position = new Vector3(0.5f, target.transform.position.y + 10f, coinPoolList[1].transform.position.z);
				coinPoolList[2].transform.position = new Vector3(1.25f, target.transform.position.y + 10f, coinPoolList[2].transform.position.z);
				break;
			case 5:
				coinPoolList[0].transform.position = new Vector3(-0.37f, target.transform.position.y + 10f, coinPoolList[0].transform.position.z);
				coinPoolList[1].transform.position = new Vector3(0.37f, target.transform.position.y + 10f, coinPoolList[1].transform.position.z);
				break;
			case 6:
				coinPoolList[0].transform.position = new Vector3(1.25f, target.transform.position.y + 10f, coinPoolList[0].transform.position.z);
				coinPoolList[1].transform.position = new Vector3(0.5f, target.transform.position.y + 10f, coinPoolList[1].transform.position.z);
				break;
		}
	}
}
