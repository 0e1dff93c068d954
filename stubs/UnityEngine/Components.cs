// Stand-in for the Unity engine's built-in components (Camera, SpriteRenderer, BoxCollider2D,
// AudioSource) and their data: plain, with no renderer, no physics solver and no audio device.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The first live camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject go = Host.objects.Find(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
				return go?.GetComponent<Camera>();
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	/// <summary>A box in x and y around the object's world position.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
	}

	public class AudioClip : Object
	{
		public float length { get; }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>A clip plays for its length in real frames, or on and on when it loops.</summary>
	public class AudioSource : Behaviour
	{
		int startFrame;
		bool playing;

		public AudioClip clip { get; set; }

		public bool loop { get; set; }

		public bool isPlaying
		{
			get { return playing && (loop || (Host.frameCount - startFrame) * Host.FrameTime < clip.length); }
		}

		public void Play()
		{
			Host.Say("sound: " + clip.name);
			startFrame = Host.frameCount;
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
