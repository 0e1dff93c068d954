/*
 * Holds score, lives and a fatal-enemy reference as a ScriptableObject that persists across scene
 * loads.
 */
using UnityEngine;

public class GameState : ScriptableObject {

	public int Score = 0;
	public int Lives;
	
	public GameObject FatalEnemy = null;
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
}
