using System;
using System.Collections.Generic;

/// <summary>
/// Keeps listeners by event name; dispatch calls every listener of that name, in the order they
/// were added, the data ones with a CEvent holding the name and the data.
/// </summary>
public class EventDispatcher : UnityEngine.MonoBehaviour
{
	private Dictionary<string, List<Delegate>> _listeners = new Dictionary<string, List<Delegate>>();
	
	public void addEventListener(string eventName, EventHandlerFunction handler)
	{
		addListener(eventName, handler);
	}
	
	public void addEventListener(string eventName, DataEventHandlerFunction handler)
	{
		addListener(eventName, handler);
	}
	
	private void addListener(string eventName, Delegate handler)
	{
		if(!_listeners.ContainsKey(eventName))
		{
			_listeners[eventName] = new List<Delegate>();
		}
		_listeners[eventName].Add(handler);
	}
	
	public void dispatch(string eventName, object data)
	{
		if(!_listeners.ContainsKey(eventName))
		{
			return;
		}
		foreach(Delegate handler in _listeners[eventName].ToArray())
		{
			if(handler is EventHandlerFunction)
			{
				((EventHandlerFunction) handler)();
			}
			else
			{
				((DataEventHandlerFunction) handler)(new CEvent(eventName, data));
			}
		}
	}
}
