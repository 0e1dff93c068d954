/*
 * While the state is GameOver, draws the results screen with score, high score, coin count, and
 * restart and home buttons. Update raises bestScore to at least the distance covered and requests
 * an interstitial ad once per scene load. bestScore is static and is also written by CarMovement
 * when lives run out.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public Texture2D gameOverBg;
	/// <summary>
	/// Guard so the ad is requested only once per scene load, even though Update calls
	/// showInterstitialAd every frame.
	/// </summary>
	bool isShown;

	public GUIStyle restartButtonStyle;
	public GUIStyle homeButtonStyle;

	public GUIStyle gameOverFontStyleRight;
	public GUIStyle gameOverFontStyleLeft;
	public static int bestScore;

	public GUIStyle fbShareButtonStyle;
	public GUIStyle fbButtonStyle;

	// Use this for initialization
	void Start ()
	{
		isShown = false;
		bestScore = PlayerPrefs.GetInt("BestScore", 0);
		MainMenu.SetFontsAccordingToScreenResolution(gameOverFontStyleRight);
		MainMenu.SetFontsAccordingToScreenResolution(gameOverFontStyleLeft);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameOver)
		{
			// Compares against distance covered rather than CarMovement.score, truncated to an
			// int.
			if (bestScore < (int)CarMovement.distanceCovered)
			{
				bestScore = (int)CarMovement.distanceCovered;
			}
			showInterstitialAd();
		}	
	}
	
	void showInterstitialAd()
	{
		if(isShown)
			return;
		isShown = true;
		print("interstital ad called");
		GoogleAdmobServicesScript.instance.ShowInterstitialAd();
	}

	void OnGUI()
	{
		if (GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameOver)
		{
			GUI.DrawTexture(PseudoRect.SetRect(0f, 0f, 480f, 800f), gameOverBg);
			GUI.Label(PseudoRect.SetRect(80f, 275f, 200f, 100f), "SCORE : ", gameOverFontStyleLeft);
			GUI.Label(PseudoRect.SetRect(80f, 360f, 200f, 100f), "HIGHSCORE : ", gameOverFontStyleLeft);
			GUI.Label(PseudoRect.SetRect(80f, 450f, 200f, 100f), "COINS : ", gameOverFontStyleLeft);

			GUI.Label(PseudoRect.SetRect(280f, 275f, 130f, 100f), CarMovement.score.ToString(), gameOverFontStyleRight);
			GUI.Label(PseudoRect.SetRect(280f, 360f, 130f, 100f), bestScore.ToString(), gameOverFontStyleRight);
			GUI.Label(PseudoRect.SetRect(280f, 450f, 130f, 100f), CoinGeneration.coinCount.ToString(), gameOverFontStyleRight);

			// Restart resets the time scale, sets MainMenu.Restart, triggers GameRestart and
			// reloads the scene. Home does the same reload without the flag or the event.
			if (GUI.Button(PseudoRect.SetRect(20f, 650f, 200f, 100f), string.Empty, restartButtonStyle))
			{
				GamePlaySound.play("ButtonClick");
				Time.timeScale = 1f;
				MainMenu.Restart = true;
				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameRestart);
				Application.LoadLevel("MainGame");
			}
			if (GUI.Button(PseudoRect.SetRect(260f, 650f, 200f, 100f), string.Empty, homeButtonStyle))
			{
				GamePlaySound.play("ButtonClick");
				Time.timeScale = 1f;
				Application.LoadLevel("MainGame");
			}
		}
	}
}
