using System;

/// <summary>
/// A list of listeners that Notify calls, in the order they were registered.
/// </summary>
public class Observer
{
	Action _listeners;

	public void Register(Action listener)
	{
		_listeners += listener;
	}

	public void Unregister(Action listener)
	{
		_listeners -= listener;
	}

	public void Notify()
	{
		if(_listeners != null)
			_listeners();
	}
}
