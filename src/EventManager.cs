/*
 * Keeps named listener lists and calls them in the order they were added. addEvent, removeEvent
 * and hasEvent match listeners by delegate equality, so the same method on the same target is
 * added only once and can be removed with a newly built delegate for it. dispatchEvent gives each
 * listener its own FrameEvent carrying the name and the data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class EventManager
{
    private static EventManager _instance;

    /// <summary>
    /// Maps an event name to its listeners. A name stays here with an empty list after its last
    /// listener is removed.
    /// </summary>
    private Dictionary<string, List<Action<FrameEvent>>> eventList = new Dictionary<string, List<Action<FrameEvent>>>();

    public static EventManager instance
	{
		get
		{
			if (_instance == null)
			{
				initEvent();
            }
			return _instance;
		}
	}

    private static void initEvent()
    {
        _instance = new EventManager();
    }

	public void addEvent(string eventName, Action<FrameEvent> callBack)
	{
		if (eventList.ContainsKey(eventName))
		{
			Action<FrameEvent> action = eventList[eventName].Find((Action<FrameEvent> i) => i == callBack);
			if (action == null)
			{
				eventList[eventName].Add(callBack);
			}
		}
        else
		{
			eventList.Add(eventName, new List<Action<FrameEvent>>
			{
				callBack
			});
		}
	}

	public void removeEvent(string eventName, Action<FrameEvent> callBack)
	{
		if (eventList.ContainsKey(eventName))
		{
			Action<FrameEvent> action = eventList[eventName].Find((Action<FrameEvent> i) => i == callBack);
			if (action != null)
			{
				eventList[eventName].Remove(action);
			}
		}
	}

	public bool hasEvent(string eventName, Action<FrameEvent> callBack)
	{
		if (eventList.ContainsKey(eventName))
		{
			Action<FrameEvent> action = eventList[eventName].Find((Action<FrameEvent> i) => i == callBack);
			return action != null;
		}
		return false;
	}

	/// <summary>
	/// An unknown event name does nothing. data is passed through unchanged, and is null when
	/// omitted.
	/// </summary>
	public void dispatchEvent(string eventName, object data = null)
	{
		if (eventList.ContainsKey(eventName))
		{
			// Count is reread each pass: a listener added during dispatch also runs, and one removed
			// before its turn does not.
			for (int i = 0; i < eventList[eventName].Count; i++)
			{
				Action<FrameEvent> action = eventList[eventName][i];
				action(new FrameEvent(eventName, data));
				// A listener that removed itself, or one before it, shifted the rest down an index.
				if (i >= eventList[eventName].Count || eventList[eventName][i] != action)
					i--;
			}
		}
	}
}
