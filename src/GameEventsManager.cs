/*
 * Static hub for game flow: it holds the current GameState and a multicast delegate for each
 * signal. TriggerGameEvent sets the state first and then runs that signal's handlers. The static
 * constructor adds every enum value with a null handler, so lookups by enum value find a key, and
 * RegisterEvent's += combines onto null.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameEventsManager {

	public enum eGameEventSignals
	{
		GameReady,
		GameStart,
		GamePause,
		GameMenu,
		GameOver,
		GameRestart,
		GameHighScore,
		GameConfirmDialogBox,
		GoogleLogin
	}

	public static eGameEventSignals GameState; 
	public delegate void EventHandler();
	
	static GameEventsManager()
	{
		s_mapGameEvents = new Dictionary<eGameEventSignals, EventHandler>();
		foreach (eGameEventSignals item in System.Enum.GetValues(typeof(eGameEventSignals)))
		{
			s_mapGameEvents.Add(item, null);
		}
	}
	

	
	#region Event Management
	
	protected static Dictionary<eGameEventSignals, EventHandler> s_mapGameEvents;
	
	public static void RegisterEvent(eGameEventSignals a_eventType, EventHandler a_eventHandler)
	{
		if (s_mapGameEvents.ContainsKey(a_eventType))
		{
			s_mapGameEvents[a_eventType] += a_eventHandler;
		}
		else
		{
			s_mapGameEvents.Add(a_eventType, a_eventHandler);
		}
		
	}
	
	public static void DeRegisterEvent(eGameEventSignals a_eventType, EventHandler a_eventHandler)
	{
		if ((s_mapGameEvents.ContainsKey(a_eventType) == true)
		    && (s_mapGameEvents[a_eventType] != null))
		{
			// Removing the last handler leaves the entry null, which TriggerGameEvent then skips.
			s_mapGameEvents[a_eventType] -= a_eventHandler;
		}
	}
	
	public static void TriggerGameEvent(eGameEventSignals a_eGameEvent)
	{
		GameState = a_eGameEvent;

		if (!s_mapGameEvents.ContainsKey(a_eGameEvent))
		{
			Debug.Log("The event" + a_eGameEvent.ToString() + " is not registered with GameEventsManager.");
		}
		
		// Uses the indexer, which needs the key to be present; for enum values the static
		// constructor ensures it is.
		if (s_mapGameEvents[a_eGameEvent] != null)
		{
			s_mapGameEvents[a_eGameEvent]();
		}
	}
	
	#endregion
}
