using System;
using System.Collections.Generic;

/// <summary>
/// Holds one instance per type, registered by the scene's components when they wake, and hands it
/// to whoever asks; a request made before an instance exists can wait for it.
/// </summary>
public class StationInjector
{
	public static StationInjector the = new StationInjector();

	private readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();
	private readonly Dictionary<Type, List<DelegatedInjection>> waitingDelegations = new Dictionary<Type, List<DelegatedInjection>>();
	private readonly Dictionary<Type, List<DelegatedInjection>> liveDelegations = new Dictionary<Type, List<DelegatedInjection>>();

	/// <summary>
	/// Registers the instance under its own type in place of an earlier one, then hands it to the
	/// delegations that wait for it (once) and to the live ones (at every registration).
	/// </summary>
	public void Register(object instance)
	{
		Type type = instance.GetType();
		instances[type] = instance;

		if (waitingDelegations.TryGetValue(type, out List<DelegatedInjection> waiting))
		{
			waitingDelegations.Remove(type);
			foreach (DelegatedInjection delegation in waiting)
				delegation(instance);
		}

		if (liveDelegations.TryGetValue(type, out List<DelegatedInjection> live))
		{
			foreach (DelegatedInjection delegation in live.ToArray())
				delegation(instance);
		}
	}

	/// <summary>
	/// The registered instance of the type, or null where none is.
	/// </summary>
	public T InjectInstance<T>() where T : class
	{
		return instances.TryGetValue(typeof(T), out object instance) ? (T)instance : null;
	}

	public bool TryInjectInstance<T>(out T instance) where T : class
	{
		instance = InjectInstance<T>();
		return instance != null;
	}

	/// <summary>
	/// Calls the delegation now with the registered instance, or once one registers.
	/// </summary>
	public void TryOrDelegateInjection<T>(DelegatedInjection delegation) where T : class
	{
		T instance = InjectInstance<T>();
		if (instance != null)
			delegation(instance);
		else
			AddDelegation(waitingDelegations, typeof(T), delegation);
	}

	/// <summary>
	/// Calls the delegation now where an instance is registered, and again at each new
	/// registration of the type, so the caller keeps a reference to the current one.
	/// </summary>
	public void LiveReferenceDelegation<T>(DelegatedInjection delegation) where T : class
	{
		AddDelegation(liveDelegations, typeof(T), delegation);
		T instance = InjectInstance<T>();
		if (instance != null)
			delegation(instance);
	}

	private static void AddDelegation(Dictionary<Type, List<DelegatedInjection>> delegations, Type type, DelegatedInjection delegation)
	{
		if (!delegations.TryGetValue(type, out List<DelegatedInjection> list))
			delegations[type] = list = new List<DelegatedInjection>();
		list.Add(delegation);
	}
}
