using UnityEngine;

/// <summary>
/// Draws the in-game top bar and the READY/GO countdown. Restarts background music when the game
/// becomes ready.
/// </summary>
public class HUD : MonoBehaviour {

	public Texture2D HUDBg, coinIcon, missileIcon, lamborghini, pauseButton, HUDItemBackground;
	public GUIStyle smallFontStyle, missileFontStyle, scoreFontStyle, lamborghiniFontStyle;
	float stateTime = 0;
	public GUIStyle readyStyle;
	// Use this for initialization
	void Start () 
	{
		GameEventsManager.RegisterEvent (GameEventsManager.eGameEventSignals.GameReady, SetTimer);
		GameEventsManager.RegisterEvent (GameEventsManager.eGameEventSignals.GamePause, PauseState);

		MainMenu.SetFontsAccordingToScreenResolution (smallFontStyle);
		MainMenu.SetFontsAccordingToScreenResolution (missileFontStyle);
		MainMenu.SetFontsAccordingToScreenResolution (scoreFontStyle);
		MainMenu.SetFontsAccordingToScreenResolution (lamborghiniFontStyle);
		MainMenu.SetFontsAccordingToScreenResolution (readyStyle);

		// The countdown starts at 5. OnGUI shows how that maps to the numbers on screen.
		stateTime = 5.0f;
	}
	void SetTimer()
	{
		stateTime = 5.0f;
		GamePlaySound.stopAll ();

		GamePlaySound.play ("BgSound");
	}

	void PauseState()
	{
		GamePlaySound.stopAll ();
	}

	void OnDestroy()
	{
		GameEventsManager.DeRegisterEvent (GameEventsManager.eGameEventSignals.GameReady, SetTimer);
		GameEventsManager.DeRegisterEvent (GameEventsManager.eGameEventSignals.GamePause, PauseState);
	}

	void OnGUI()
	{
		// The top bar shows during play and also during the countdown, while the state is still
		// GameReady.
		if(GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameStart || GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameReady)
		{
			GUI.DrawTexture(PseudoRect.SetRect(0,0,480,90),HUDBg);

			// A timeScale of 0 stops physics and scaled timers until something sets it back.
			if( GUI.Button(PseudoRect.SetRect(205,10,70,70),pauseButton, GUIStyle.none) )
			{
				GamePlaySound.play("ButtonClick");
				Time.timeScale = 0;
				GameEventsManager.GameState = GameEventsManager.eGameEventSignals.GamePause;
			}




			GUI.BeginGroup(PseudoRect.SetRect(0,0,480,90));

			//Display Coin Icon 
			GUI.DrawTexture(PseudoRect.SetRect(10,5,35,35),coinIcon);

			//Display Coin Number
			GUI.Label(PseudoRect.SetRect(70, 0, 50, 50), CoinGeneration.coinCount.ToString(), smallFontStyle);

			//Display Missile Icon 
			Matrix4x4 backupMatrix = GUI.matrix;
			// Rotates the missile icon 25 degrees about its pivot. The saved matrix is restored so
			// later elements are drawn unrotated.
			GUIUtility.RotateAroundPivot(25f, new Vector2(27,67));
			GUI.DrawTexture(PseudoRect.SetRect(23,40,35,35),missileIcon);
			GUI.matrix = backupMatrix;

			//Display Missile Number
			GUI.Label(PseudoRect.SetRect(70,50,50,35),CarMovement.missileCount.ToString(),missileFontStyle);

			//Display Score
			GUI.Label(PseudoRect.SetRect(190, 2, 280, 50), CarMovement.score.ToString(),scoreFontStyle);
			
			//Display Lamborghini Icon 
			GUI.DrawTexture(PseudoRect.SetRect(450,38,25,45),lamborghini);

			//Display Lamborghini Number
			GUI.Label(PseudoRect.SetRect(300,48,130,35), CarMovement.carLife.ToString() + " X ",lamborghiniFontStyle);


			GUI.EndGroup();
		}
		

		if (GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameReady) { 

			// stateTime falls once a frame, on the repaint event, at half of real time, so going from
			// 5 to 1 takes 8 seconds.
			// (int)(stateTime-1) shows 4 for a moment, then 3, 2 and 1 for two seconds each. GO
			// shows once stateTime is at or below 2, and GameStart fires at 1. The numbers are drawn
			// before stateTime falls, so the first frame shows 4.
			GUI.Label(PseudoRect.SetRect(100, 300, 280, 60), " READY ",readyStyle);
			if (stateTime > 2) 
			{
				GUI.Label(PseudoRect.SetRect(100, 400, 280, 60), "" + (int)(stateTime-1), readyStyle);
			} else	
			{
				GUI.Label(PseudoRect.SetRect(100, 400, 280, 60), " GO..!!", readyStyle);
			}
			if (stateTime <= 1) {
				GameEventsManager.TriggerGameEvent (GameEventsManager.eGameEventSignals.GameStart);

			} else if (Event.current.type == EventType.Repaint) {	
				stateTime -= Time.deltaTime / 2.0f;
			}
		}
		// After GameStart, GO stays up until the remaining stateTime (about 1) runs out at full
		// speed, roughly one second.
		if(GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameStart && stateTime > 0)
		{
			GUI.Label(PseudoRect.SetRect(100, 300, 280, 60), " READY ",readyStyle);
			GUI.Label(PseudoRect.SetRect(100, 400, 280, 60), " GO..!!", readyStyle);
			if (Event.current.type == EventType.Repaint)
			{
				stateTime -= Time.deltaTime;
			}
		}
	}

}
