/// <summary>
/// Called by StationInjector with an instance of the type that was asked for.
/// </summary>
public delegate void DelegatedInjection(object instance);
