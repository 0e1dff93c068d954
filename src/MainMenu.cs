/*
 * Draws the main menu, high-score and exit-confirmation screens with immediate-mode GUI and moves
 * the game between states through GameEventsManager. Start chooses between showing the menu and
 * jumping straight to the countdown, and also loads the stored best score. The Play button shows
 * the banner ad and raises GameReady. Returning to the menu hides the banner through a registered
 * handler. It also offers a shared font-scaling helper that HUD uses.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public Texture2D backgroundTexture, transparentScreen, boundaryBox, crossButton;
	public GUIStyle playButtonStyle, soundOnButtonStyle, soundOffButtonStyle, rateAppButtonStyle, moreGamesButtonStyle, scoreButtonStyle, achievementsStyle;
	/// <summary>
	/// Read once in Start and cleared there, so setting it before this scene loads skips the menu
	/// and goes straight to the GameReady countdown.
	/// </summary>
	public static bool Restart = false;
	public GUIStyle highScoreStyle, yesButtonStyle, noButtonStyle;
	int highScore;
	public Texture2D yesButton, noButton;
	public static float DEFAULT_DPI = 240;
	void Awake()
	{
		// Unity Ads is set up here so the More Games button can show an ad later; unsupported
		// platforms only log.
		if (UnityEngine.Advertisements.Advertisement.isSupported) 
		{           // If the platform is supported
			UnityEngine.Advertisements.Advertisement.allowPrecache = true;
			UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		}else
		{
			UnityEngine.Debug.Log("Platform not supported");
		}
	}

	// Use this for initialization
	void Start () 
	{
		// Every transition to GameMenu, including the first one in Start, hides the banner through
		// GoogleAdmobServicesScript.instance, which must already be assigned.
		GameEventsManager.RegisterEvent (GameEventsManager.eGameEventSignals.GameMenu, stopBannerAds);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Pausing sets timeScale to 0, so it is restored to 1 whenever this scene starts.
		Time.timeScale = 1;

		if(!Restart)
		{
			GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameMenu);
			GamePlaySound.play("menuMusicStart");
		}else
		{
			Restart = false;
			GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameReady);
		}
		// Defaults to 0 when no best score has been saved yet.
		highScore = PlayerPrefs.GetInt("BestScore",0);
		SetFontsAccordingToScreenResolution (highScoreStyle);
	}

	void OnDestroy()
	{
		GameEventsManager.DeRegisterEvent (GameEventsManager.eGameEventSignals.GameMenu, stopBannerAds);
	}

	void stopBannerAds()
	{
		GoogleAdmobServicesScript.instance.HidebannerAd();
	}

	void Update()
	{
		if (GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameMenu) 
		{
			// Once the intro clip has finished and the loop is not playing, the loop starts, so
			// the menu music keeps going without a gap.
			if(!GamePlaySound.isPlaying("menuMusicStart") && !GamePlaySound.isPlaying("menuMusicLoop"))
			{
				GamePlaySound.play("menuMusicLoop");
			}
		}
	}

	public static float GetDPI()
	{
		return Screen.dpi;
	}

	/// <summary>
	/// Scales fontSize in place by a factor picked from Screen.dpi. Because it multiplies the
	/// current value, calling it twice on the same style compounds the factor. Ranges are tested in
	/// order, so exactly 400 dpi takes the factor-1 branch; 450 dpi turns 20 into 40.
	/// </summary>
	public static void SetFontsAccordingToScreenResolution(GUIStyle guiStyle)
	{
		if (GetDPI () <= 150) 
		{
			guiStyle.fontSize *= 0;	
		}else if(GetDPI () > 150 && GetDPI() <= 200)
		{
			guiStyle.fontSize *= 0;	
		}else if(GetDPI () > 200 && GetDPI() <= 300)
		{
			guiStyle.fontSize *= 1;	
		}else if(GetDPI () > 300 && GetDPI() <= 400)
		{
			guiStyle.fontSize *= 1;	
		}else if(GetDPI () >= 400)
		{
			guiStyle.fontSize *= 2;	
		}

	}

	void OnGUI()
	{
		// Each state below draws a full screen in the shared 480x800 layout that PseudoRect
		// converts; only one state is active at a time.
		if(GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameMenu)
		{
			GUI.DrawTexture(PseudoRect.SetRect(0,0,480,800), backgroundTexture);
			
			if (GamePlaySound.isMute) 
			{
				if(GUI.Button(PseudoRect.SetRect(400,0,80,100), "", soundOffButtonStyle))
				{
					GamePlaySound.isMute = false;
				}
			}else if( !GamePlaySound.isMute )
			{
				if(GUI.Button(PseudoRect.SetRect(400,0,80,100), "", soundOnButtonStyle))
				{
					// Sounds are stopped before muting so no clip keeps playing after the switch.
					GamePlaySound.stopAll();
					GamePlaySound.isMute = true;
				}
			}

			if(GUI.Button(PseudoRect.SetRect(80,230,370,150), "", playButtonStyle))
			{
				GamePlaySound.play("ButtonClick");

				// The banner is shown for the run and hidden again by stopBannerAds when the menu
				// returns.
				GoogleAdmobServicesScript.instance.ShowbannerAd();

				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameReady);
			}

			if(GUI.Button(PseudoRect.SetRect(100,400,370,150), "", scoreButtonStyle))
			{
				GamePlaySound.play("ButtonClick");

				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameHighScore);
			}

			if(GUI.Button(PseudoRect.SetRect(0,310,110,140), "", moreGamesButtonStyle))
			{


				GamePlaySound.play("ButtonClick");

				UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();     // Create an instance of this class to serve as a wrapper for optional parameters
				// The app pauses while the ad plays; the result is only logged.
				options.pause = true;                                                                              // Pass `true` to this variable to cause the application to pause while the ad is playing
				options.resultCallback = delegate(UnityEngine.Advertisements.ShowResult result)                     // Create a delegate that will be called with this object once the ad has played
				{
					UnityEngine.Debug.Log(result);                                                                 // Output the result to the console
					return;
				};
				// A null placement asks Unity Ads for its default placement.
				UnityEngine.Advertisements.Advertisement.Show(null, options);                                         // Show an ad, passing this instance of showoptions
			}

			if(GUI.Button(PseudoRect.SetRect(230,670,250,130), "", rateAppButtonStyle))
			{
				GamePlaySound.play("ButtonClick");
			
				// Opens the store search page for this app so the player can rate it.
				Application.OpenURL("http://market.android.com/search?q=com.selrino.highwaydriving");
			}
		}
		if(GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameRestart)
		{
			GUI.DrawTexture(PseudoRect.SetRect(0,0,480,800), backgroundTexture);
		}
		if(GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameHighScore)
		{
			GUI.DrawTexture(PseudoRect.SetRect(0,0,480,800), backgroundTexture);
			GUI.DrawTexture(PseudoRect.SetRect(0,0,480,800), transparentScreen);
			GUI.DrawTexture(PseudoRect.SetRect(80,250,320,400), boundaryBox);

			GUI.Label(PseudoRect.SetRect(100, 350, 280	, 100), " HIGH SCORE ",	highScoreStyle);
			GUI.Label(PseudoRect.SetRect(100, 500, 280	, 100), " "+highScore,	highScoreStyle);

			// The cross sits above the top-right corner of the box and returns to the menu.
			if(GUI.Button( PseudoRect.SetRect(380, 220, 60, 60), crossButton,GUIStyle.none))
			{
				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameMenu);
			}
		}
		if (GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameConfirmDialogBox) 
		{
			GUI.DrawTexture(PseudoRect.SetRect(0,0,480,800), backgroundTexture);
			GUI.DrawTexture(PseudoRect.SetRect(0,0,480,800), transparentScreen);
			GUI.DrawTexture(PseudoRect.SetRect(80,250,320,400), boundaryBox);
			
			GUI.Label(PseudoRect.SetRect(100, 350, 280, 100), " Do You Wish To Exit??? ", highScoreStyle);
			
			if(GUI.Button( PseudoRect.SetRect(100,550,130,50), "", yesButtonStyle))
			{
				GamePlaySound.play("ButtonClick");
				// Yes quits the application; No returns to the menu state.
				Application.Quit();
			}
			if(GUI.Button( PseudoRect.SetRect(250,550,130,50), "", noButtonStyle))
			{
				GamePlaySound.play("ButtonClick");
				GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameMenu);
			}
		}
		
	}

}
