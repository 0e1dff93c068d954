/*
 * Turns keyboard, accelerometer and touch input into steering and action values on CarMovement,
 * and raises pause or exit-dialog events. It acts only in the GameStart and GameMenu states.
 * Within a frame, later checks overwrite earlier ones, so tilt overrides the arrow keys and touch
 * overrides N and S. Nothing here resets the values, so CarMovement presumably consumes them.
 */
using UnityEngine;

public class InputProcessor : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		// Gameplay input is read only while the race is running; the countdown and pause states
		// ignore it.
		if (GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameStart) 
		{
			if(Input.GetKey(KeyCode.RightArrow) == true)
			{
				CarMovement.accelInput = UserAccelInput.Right;
			}

			if(Input.GetKey(KeyCode.LeftArrow) == true)
			{
				CarMovement.accelInput = UserAccelInput.Left;
			}

			if(Input.GetKey(KeyCode.N) == true)
			{
				CarMovement.touchInput = UserTouchInput.Nitro;
			}

			if(Input.GetKey(KeyCode.S) == true)
			{
				CarMovement.touchInput = UserTouchInput.Shoot;
			}

			if(Input.GetKey(KeyCode.Escape) == true)
			{
				Time.timeScale = 0;
				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GamePause);
			}

			// Tilt past 0.09 on either side steers and overrides the arrow keys checked above.
			if (Input.acceleration.x > 0.09f) 
			{
				CarMovement.accelInput = UserAccelInput.Right;
			}

			if (Input.acceleration.x < -0.09f) 
			{
				CarMovement.accelInput = UserAccelInput.Left;
			}

			if (Input.touchCount > 0) 
			{
				for(int i = 0; i < Input.touchCount; i++)
				{
					// Screen y grows upward, so this ignores touches in the top quarter. Integer
					// division: a height of 800 gives 3*200 = 600.
					if(Input.GetTouch(i).position.y <= 3*(Screen.height/4))
					{
						if (Input.GetTouch (i).position.x < Screen.width/2) 
						{
							// Holding or dragging on the left half keeps nitro on for every frame
							// the touch lasts.
							if(Input.GetTouch(i).phase == TouchPhase.Stationary || Input.GetTouch(i).phase == TouchPhase.Moved)
							{
								CarMovement.touchInput = UserTouchInput.Nitro;
							}
						}
						if (Input.GetTouch (i).position.x >= Screen.width/2)
						{
							// On the right half only the first frame of a touch fires, so each tap
							// gives one shot.
							if(Input.GetTouch(i).phase == TouchPhase.Began)
							{
								CarMovement.touchInput = UserTouchInput.Shoot;
							}
						}
					}
				}
			}
			
			if(Input.GetKeyDown(KeyCode.Escape) == true)
			{
				Time.timeScale = 0;
				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GamePause);
			}
		}
		// In the menu, Escape opens the exit confirmation that MainMenu draws.
		if (GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameMenu) 
		{
			if(Input.GetKeyDown(KeyCode.Escape) == true)
			{
				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameConfirmDialogBox);
			}
		}
	}
}
