/*
 * Drives the player car each frame while the game state is GameStart: it keeps the car on the
 * road, eases the current speed back to the base speed, and applies steering, nitro and shoot
 * requests read from the static input flags. It also advances distance and score, raises the base
 * speed every 300 units, and fires GameOver half a second after lives reach zero. Each input flag
 * is reset to NoInput once handled, so whatever sets them must set them again each frame to keep
 * an action going. Collisions cost a life and store the best score, and OnGUI shows a timed
 * tutorial on the first run.
 */
using UnityEngine;

public class CarMovement : MonoBehaviour {

	/// <summary>
	/// Shared one-shot requests; Update clears each one after acting on it.
	/// </summary>
	public static UserAccelInput accelInput;
	public static UserTouchInput touchInput;
	/// <summary>
	/// speed is the base speed, which grows over distance; carSpeed is the speed actually applied
	/// and moves toward speed when nitro is not requested.
	/// </summary>
	public float speed;
	public float carSpeed;
	public static int carLife;
	public static int missileCount;
	public static float distanceCovered;
	public static int score;
	/// <summary>
	/// Holds the stored flag as read before it is cleared, so it stays nonzero for the whole first
	/// session and the tutorial can show.
	/// </summary>
	public static int firstTime;

	public GameObject missile;
	Missile missileScript;
	bool speedIncreased;

	float gameOverTime;

	public SpriteRenderer nitroRender;
	public SpriteRenderer hitBlastRender;
	bool hitBlast;
	float hitBlastTime;

	float tutorialTime;
	public GUIStyle tutorialStyle;
	public Texture2D mobileTilting;
	public Texture2D blackTransparentImage;
	float angle;
	bool angleDec;
	bool angleInc;

	public static CarMovement instance;

	// Use this for initialization
	void Start () {
		instance = this;

		// Defaults to 1 when the key is absent; writing 0 means later sessions read 0 and skip the
		// tutorial.
		firstTime = PlayerPrefs.GetInt("FirstTime", 1);
		if (firstTime != 0)
		{
			PlayerPrefs.SetInt("FirstTime", 0);
		}

		accelInput = UserAccelInput.NoInput;
		touchInput = UserTouchInput.NoInput;
		missileScript = missile.GetComponent<Missile>();
		distanceCovered = 0f;
		score = 0;
		// Five missiles and five lives per run; the statics are reset here because they outlive
		// the scene.
		missileCount = 5;
		carSpeed = speed;
		carLife = 5;
		gameOverTime = 0f;

		nitroRender.enabled = false;
		hitBlast = false;
		hitBlastRender.enabled = false;
		hitBlastTime = 0f;

		MainMenu.SetFontsAccordingToScreenResolution(tutorialStyle);
		angle = 0f;
		angleDec = true;
		angleInc = false;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameStart)
		{

			if(!GamePlaySound.isPlaying("BgSound"))
			{
				GamePlaySound.play("BgSound");
			}

			// Clamps x to [-1.5, 1.5] before any movement this frame.
			if (transform.position.x < -1.5f)
			{
				transform.position = new Vector3(-1.5f, transform.position.y, transform.position.z);
			}
			if (transform.position.x > 1.5f)
			{
				transform.position = new Vector3(1.5f, transform.position.y, transform.position.z);
			}

			// Without nitro, carSpeed moves toward speed by a fixed step per frame (+0.04 below,
			// -0.05 above), not scaled by frame time; after nitro at 1.5 x 6 = 9, it takes about
			// 60 frames to fall back to 6.
			if (touchInput != UserTouchInput.Nitro)
			{
				nitroRender.enabled = false;
				if (carSpeed < speed)
				{
					carSpeed += 0.04f;
				}
				else if (carSpeed > speed)
				{
					carSpeed -= 0.05f;
				}
				else
				{
					carSpeed = speed;
				}
			}

			// With no lives left the car is held still, and GameOver fires once more than 0.5 s
			// have built up in gameOverTime.
			if (carLife <= 0)
			{
				carLife = 0;
				carSpeed = 0f;

				if (gameOverTime > 0.5f)
				{
					gameOverTime = 0f;
					GameEventsManager.TriggerGameEvent(GameEventsManager.eGameEventSignals.GameOver);
				}
				else
				{
					gameOverTime += Time.deltaTime;
				}
			
			}

			// Eases the lean back toward 0 when there is no steering request, and always near
			// either edge (|x| >= 0.9).
			if ((accelInput == UserAccelInput.NoInput && transform.eulerAngles.z != 0)
				|| transform.position.x >= 0.9f || transform.position.x <= -0.9f)
			{
				transform.eulerAngles = new Vector3(0f, 0f, Mathf.LerpAngle(transform.eulerAngles.z, 0f, 0.1f));
			}

			transform.Translate(0, carSpeed * (Time.deltaTime), 0);
			distanceCovered += carSpeed * Time.deltaTime;
			// The score gain is truncated every frame: at carSpeed 6 and deltaTime 0.016 it is 6 x
			// 0.016 x 13 = 1.248, so 1 point is added. Below about 4.8 units per second at that
			// frame time, no points are added.
			score += (int)(carSpeed*Time.deltaTime*13);


			// The flag only gates the move; the sideways step comes from Input.acceleration.x, so
			// the device tilt sets both direction and size. The lean toward -20 applies only while
			// x <= 0.9.
			if (accelInput == UserAccelInput.Right && transform.position.x < 1.45f)
			{
				transform.eulerAngles = transform.position.x <= 0.9f ? new Vector3(0f, 0f, Mathf.LerpAngle(transform.eulerAngles.z, -20f, 0.1f)) : transform.eulerAngles;
				transform.Translate(Input.acceleration.x * 3 * Time.deltaTime, 0, 0);
				accelInput = UserAccelInput.NoInput;
				
			}
			if (accelInput == UserAccelInput.Left && transform.position.x > -1.45f)
			{
				transform.eulerAngles = transform.position.x >= -0.9f ? new Vector3(0f, 0f, Mathf.LerpAngle(transform.eulerAngles.z, 20f, 0.1f)) : transform.eulerAngles;
				transform.Translate(Input.acceleration.x * 3 * Time.deltaTime, 0, 0);
				accelInput = UserAccelInput.NoInput;
				
			}
			// Adds 0.05 per frame while carSpeed is at most 1.5 x speed. Clearing the flag means
			// nitro holds only while the input code keeps re-requesting it.
			if (touchInput == UserTouchInput.Nitro)
			{
				nitroRender.enabled = true;
				if (carSpeed <= 1.5f * speed)
				{
					carSpeed += 0.05f;
				}
				touchInput = UserTouchInput.NoInput;
			}
			// Fires only when missileCount is positive; this method does not change missileCount.
			if (touchInput == UserTouchInput.Shoot)
			{
				if (missileCount > 0)
				{
					missileScript.fire();
				}
				touchInput = UserTouchInput.NoInput;
			}
		
			// Base speed rises by 1.5 once per 300 units of distance, from the first 300, while the
			// remainder is in (0, 5), up to a cap; speedIncreased stops it repeating within that
			// window.
			if (distanceCovered > 300f && distanceCovered % 300f > 0 && distanceCovered % 300f < 5 && speed < 12f && (!speedIncreased))
			{
				speed += 1.5f;
				speedIncreased = true;
			}
			// Once the remainder leaves (0, 5), the guard is cleared so the next multiple of 300
			// can raise the speed again.
			if (distanceCovered % 300f > 0 && distanceCovered % 300f < 5)
			{}
			else
			{
				if (speedIncreased)
				{
					speedIncreased = false;
				}
			}

			// The hit flash stays on until more than 0.15 s has built up.
			if (hitBlast)
			{
				hitBlastRender.enabled = true;
				hitBlastTime += Time.deltaTime;
				if (hitBlastTime > 0.15f)
				{
					hitBlast = false;
					hitBlastRender.enabled = false;
					hitBlastTime = 0f;
				}
			}
		
		}
	}

	/// <summary>
	/// Any collider not named "Missile" counts as a hit: the car stops dead and loses a life.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.collider.name != "Missile")
		{
			hitBlast = true;
			carSpeed = 0f;
			carLife--;
			GamePlaySound.play("carHit");
		}
		// The best score is saved only on a collision that leaves no lives, and only if it beats
		// the stored value.
		if (carLife <= 0)
		{
			if (PlayerPrefs.GetInt("BestScore", 0) < score)
			{
				PlayerPrefs.SetInt("BestScore", score);
				GameOver.bestScore = score;
			}
		}
	}

	void OnGUI()
	{
		// tutorialTime grows only on Repaint events, so each frame adds deltaTime once. The
		// timeline is: tilt hint 6–16 s, nitro hint 20–30 s, shoot hint 35–45 s, then praise 50–63
		// s.
		if (firstTime != 0 && GameEventsManager.GameState == GameEventsManager.eGameEventSignals.GameStart)
		{
			if (Event.current.type == EventType.Repaint)
			{
				tutorialTime += Time.deltaTime;
			}
			if (tutorialTime > 6f && tutorialTime < 16f)
			{
				GUI.Label(PseudoRect.SetRect(80f, 200f, 320f, 80f), "Tilt Screen", tutorialStyle);
				GUI.Label(PseudoRect.SetRect(80f, 300f, 320f, 80f), "To", tutorialStyle);
				GUI.Label(PseudoRect.SetRect(80f, 400f, 320f, 80f), "Steer", tutorialStyle);

				// The phone icon swings between -30 and +30 degrees, one degree per frame, on
				// the repaint event.
				if (angle < -30f && angleDec)
				{
					angle = -30f;
					angleDec = false;
					angleInc = true;
				}
				else if (angle > 30f && angleInc)
				{
					angle = 30f;
					angleDec = true;
					angleInc = false;
				}
				// The swing counts frames, not time, so it runs faster at higher frame rates.
				if (angleInc && Event.current.type == EventType.Repaint)
				{
					angle++;
				}
				else if (angleDec && Event.current.type == EventType.Repaint)
				{
					angle--;
				}

				// Restoring the saved GUI matrix keeps the rotation from affecting anything drawn
				// after the icon.
				Matrix4x4 backupMatrix = GUI.matrix;
				GUIUtility.RotateAroundPivot(angle, PseudoRect.SetPointXY(240f, 540f));
				GUI.DrawTexture(PseudoRect.SetRect(200f, 500f, 80f, 80f), mobileTilting);
				GUI.matrix = backupMatrix;

			}
			if (tutorialTime > 20f && tutorialTime < 30f)
			{
				GUI.DrawTexture(PseudoRect.SetRect(0f, 0f, 240f, 800f), blackTransparentImage);
				GUI.Label(PseudoRect.SetRect(20f, 200f, 200f, 80f), "Touch & Hold", tutorialStyle);
				GUI.Label(PseudoRect.SetRect(20f, 300f, 200f, 80f), "Left-Half", tutorialStyle);
				GUI.Label(PseudoRect.SetRect(20f, 400f, 200f, 80f), "To Active Nitro", tutorialStyle);
			}
			if (tutorialTime > 35f && tutorialTime < 45f)
			{
				GUI.DrawTexture(PseudoRect.SetRect(240f, 0f, 240f, 800f), blackTransparentImage);
				GUI.Label(PseudoRect.SetRect(260f, 200f, 200f, 80f), "Tap", tutorialStyle);
				GUI.Label(PseudoRect.SetRect(260f, 300f, 200f, 80f), "Right-Half", tutorialStyle);
				GUI.Label(PseudoRect.SetRect(260f, 400f, 200f, 80f), "To Shoot", tutorialStyle);
			}
			if (tutorialTime > 50f && tutorialTime < 55f)
			{
				GUI.Label(PseudoRect.SetRect(80f, 200f, 320f, 80f), "Good Job..", tutorialStyle);
			}
			if (tutorialTime > 55f && tutorialTime < 63f)
			{
				GUI.Label(PseudoRect.SetRect(80f, 200f, 320f, 80f), "Now You're", tutorialStyle);
				GUI.Label(PseudoRect.SetRect(80f, 300f, 320f, 80f), "Ready To", tutorialStyle);
				GUI.Label(PseudoRect.SetRect(80f, 400f, 320f, 80f), "PLAY!!", tutorialStyle);
			}
		}
	}
}
