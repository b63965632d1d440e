using System;
using System.Collections.Generic;

/// <summary>
/// A game signal: listeners add a callback and are called at each dispatch.
/// </summary>
public class StationSignal
{
	private readonly List<Action> callbacks = new List<Action>();

	public void AddCallback(Action callback)
	{
		callbacks.Add(callback);
	}

	public void RemoveCallback(Action callback)
	{
		callbacks.Remove(callback);
	}

	public bool HasCallback(Action callback)
	{
		return callbacks.Contains(callback);
	}

	/// <summary>
	/// Calls a copy of the list, so a callback may remove itself while the signal dispatches.
	/// </summary>
	public void Dispatch()
	{
		foreach (Action callback in callbacks.ToArray())
			callback();
	}
}

/// <summary>
/// A game signal that carries a value to its listeners.
/// </summary>
public class StationSignal<T>
{
	private readonly List<Action<T>> callbacks = new List<Action<T>>();

	public void AddCallback(Action<T> callback)
	{
		callbacks.Add(callback);
	}

	public void RemoveCallback(Action<T> callback)
	{
		callbacks.Remove(callback);
	}

	public bool HasCallback(Action<T> callback)
	{
		return callbacks.Contains(callback);
	}

	public void Dispatch(T value)
	{
		foreach (Action<T> callback in callbacks.ToArray())
			callback(value);
	}
}
