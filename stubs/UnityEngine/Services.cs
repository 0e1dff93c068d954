// Stand-in for the Unity engine's immediate GUI, PlayerPrefs, Debug and Application, and for the
// Unity Ads service (UnityEngine.Advertisements). No renderer and no ad network: the GUI records
// what it was asked to draw, and the rest prints what it would do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class GUIStyle
	{
		public static GUIStyle none { get; } = new GUIStyle { name = "none" };

		public string name { get; set; }

		public int fontSize { get; set; }
	}

	/// <summary>Labels record their text; buttons record their style's or texture's name and rect,
	/// and answer the host's click once; the rest draws nothing.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix { get; set; }

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Host.Labels.Add(text);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Host.Press(style.name, position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Host.Press(image.name, position);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
		}

		public static void BeginGroup(Rect position)
		{
		}

		public static void EndGroup()
		{
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
		}
	}

	public enum EventType
	{
		Repaint
	}

	/// <summary>The GUI event being handled. The host calls OnGUI once a frame, as the repaint.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	/// <summary>Int values, kept in a small file in the working directory.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static int GetInt(string key, int defaultValue)
		{
			return Values().TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			File.WriteAllLines(FileName, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = File.Exists(FileName)
					? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(part => part[0], part => int.Parse(part[1]))
					: new Dictionary<string, int>();
			}
			return values;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Say(message?.ToString());
		}
	}

	public static class Application
	{
		/// <summary>The level is built again at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Host.levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Host.Say("open: " + url);
		}

		/// <summary>Ends the host's loop.</summary>
		public static void Quit()
		{
			Host.QuitRequested = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public bool pause { get; set; }

		public Action<ShowResult> resultCallback { get; set; }
	}

	/// <summary>No ad network: Show prints the ad it would play and answers that it finished.</summary>
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }

		public static bool allowPrecache { get; set; }

		public static void Initialize(string appId, bool testMode)
		{
			Host.Say("ads: initialize " + appId);
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Host.Say("ads: video ad");
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
