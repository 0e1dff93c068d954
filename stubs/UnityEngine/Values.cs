// Stand-in for the Unity engine's value types and helpers (Vector2, Vector3, Rect, Matrix4x4,
// Mathf, Random, Time, Screen, Input, Touch, KeyCode): only what the game's scripts call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Matrix4x4
	{
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)System.Math.PI / 180f;

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = (b - a) % 360f;
			if (delta < 0f)
			{
				delta += 360f;
			}
			if (delta > 180f)
			{
				delta -= 360f;
			}
			return a + delta * System.Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();

		public static float value { get { return (float)source.NextDouble(); } }

		/// <summary>The max is left out.</summary>
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}
	}

	public static class Time
	{
		/// <summary>Set at the start of each frame: 1/30 s times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1f;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get { return 480; } }

		public static int height { get { return 800; } }

		public static float dpi { get { return 240f; } }

		public static int sleepTimeout { get; set; }
	}

	public enum KeyCode
	{
		None,
		LeftArrow,
		RightArrow,
		Escape,
		N,
		S
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	/// <summary>position is in pixels, y measured from the bottom of the screen.</summary>
	public struct Touch
	{
		public Vector2 position { get; set; }

		public TouchPhase phase { get; set; }
	}

	/// <summary>Keys, tilt and touches as the host set them for this frame.</summary>
	public static class Input
	{
		public static Vector3 acceleration { get { return Host.Tilt; } }

		public static int touchCount { get { return Host.Touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return Host.Touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return Host.Keys.Contains(key);
		}

		/// <summary>True on the first frame of a hold.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.Keys.Contains(key) && !Host.keysBefore.Contains(key);
		}
	}
}
