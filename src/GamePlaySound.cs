/*
 * Gives static access to the AudioSources on this object, matched by clip name; Start must run
 * before any static call. Every call does nothing while isMute is set. play skips a source that is
 * already playing, so calling it every frame does not restart the sound. isPlaying reports on the
 * first source whose clip name matches, and returns false when muted or when none matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlaySound : MonoBehaviour {

	private static List<AudioSource> sounds;

	public static bool isMute;

	// Use this for initialization
	void Start () {
		
		sounds = new List<AudioSource>();
		foreach (AudioSource a in gameObject.GetComponents<AudioSource>())
		{
			sounds.Add(a);
		}
	}

	public static void play(string str)
	{
		if (!isMute)
		{
			for (int i = 0; i < sounds.Count; i++)
			{
				if (str == sounds[i].clip.name && !sounds[i].isPlaying)
				{
					sounds[i].Play();
				}
			}
		}
	}

	public static void stop(string str)
	{
		if (!isMute)
		{
			for (int i = 0; i < sounds.Count; i++)
			{
				if (str == sounds[i].clip.name)
				{
					sounds[i].Stop();
				}
			}
		}
	}

	public static void stopAll()
	{
		if (!isMute)
		{
			for (int i = 0; i < sounds.Count; i++)
			{
				sounds[i].Stop();
			}
		}
	}

	public static bool isPlaying(string str)
	{
		if (!isMute)
		{
			for (int i = 0; i < sounds.Count; i++)
			{
				if (str == sounds[i].clip.name)
				{
					if (sounds[i].isPlaying) 
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
		}

		return false;

	}
	
}
