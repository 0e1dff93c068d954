/*
 * While the game state is GamePause, draws a full-screen backdrop and three buttons laid out on a
 * 480x800 reference scaled by PseudoRect. Resume signals GameReady and shows an interstitial.
 * Restart sets MainMenu.Restart, signals GameRestart and reloads MainGame. Home only reloads
 * MainGame. Every button plays a click first.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public Texture2D backgroundTexture;
	public Texture2D transparentScreenTexture;
	public GUIStyle resumeButtonStyle, restartButtonStyle, homeButtonStyle;
	private GameEventsManager.eGameEventSignals lastGameState;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnGUI() {
		if(GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GamePause) {
			// Both textures cover the whole reference area; the second is drawn over the first.
			GUI.DrawTexture(PseudoRect.SetRect(0, 0, 480, 800), backgroundTexture);
			GUI.DrawTexture(PseudoRect.SetRect(0, 0, 480, 800), transparentScreenTexture);
			if(GUI.Button(PseudoRect.SetRect(90, 230, 300, 150), string.Empty, resumeButtonStyle)) {
				GamePlaySound.play("ButtonClick");
				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameReady);
				// Time.timeScale persists across level loads, so each button sets it back to 1
				// before play or a reload continues.
				Time.timeScale = 1;
				GoogleAdmobServicesScript.instance.ShowInterstitialAd();
			}
			if(GUI.Button(PseudoRect.SetRect(90, 420, 300, 150), string.Empty, restartButtonStyle)) {
				GamePlaySound.play("ButtonClick");
				Time.timeScale = 1;
				MainMenu.Restart = true;
				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameRestart);
				Application.LoadLevel("MainGame");
			}
			if(GUI.Button(PseudoRect.SetRect(90, 610, 300, 150), string.Empty, homeButtonStyle)) {
				GamePlaySound.play("ButtonClick");
				Time.timeScale = 1;
				Application.LoadLevel("MainGame");
			}
		}
	}
}
