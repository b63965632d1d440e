using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a freshly built scene, with the game's static state as at launch and the
/// console captured.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private readonly TextWriter output = Console.Out;
    private readonly TextWriter error = Console.Error;
    protected readonly StringWriter console = new StringWriter();

    protected SceneTest()
    {
        foreach (GameObject gameObject in SceneManager.GetActiveScene().GetRootGameObjects())
            UnityEngine.Object.Destroy(gameObject);
        PlayerPrefs.DeleteAll();
        foreach (KeyValuePair<FieldInfo, object> field in launchState)
            field.Key.SetValue(null, Fresh(field.Value));

        Console.SetOut(console);
        Console.SetError(console);
        GameScene.Start();
    }

    /// <summary>
    /// The game's static state as at launch, taken before any test changes it.
    /// </summary>
    private static readonly Dictionary<FieldInfo, object> launchState = new[] { typeof(PlayerPrefsController), typeof(ConfigPrefsController), typeof(StationEventHandler), typeof(StationInjector) }
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .ToDictionary(field => field, field => Fresh(field.GetValue(null)));

    /// <summary>
    /// A copy of an array; a new, empty signal, list or injector; the value itself otherwise.
    /// </summary>
    private static object Fresh(object value)
    {
        if (value is Array array)
            return array.Clone();
        return value == null || value is string || value is ValueType ? value : Activator.CreateInstance(value.GetType());
    }

    public void Dispose()
    {
        Console.SetOut(output);
        Console.SetError(error);
    }

    protected static T Inject<T>() where T : class
    {
        return StationInjector.the.InjectInstance<T>();
    }

    /// <summary>
    /// Types the line on the host's debug console; false once no console is left.
    /// </summary>
    protected static bool Type(string line)
    {
        return GameScene.Type(line);
    }
}
