using UnityEngine;

/// <summary>
/// Asset holding debug commands: the debug console calls its public CMD_ methods by name.
/// </summary>
public abstract class AbstractCommanderHolder : ScriptableObject
{
    /// <summary>
    /// Called by the debug console when it starts.
    /// </summary>
    public abstract void Init();
}
