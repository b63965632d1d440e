using System;
using System.IO;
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
        foreach (Type type in new[] { typeof(PlayerPrefsController), typeof(ConfigPrefsController), typeof(StationEventHandler), typeof(StationInjector) })
            type.TypeInitializer.Invoke(null, null);

        Console.SetOut(console);
        Console.SetError(console);
        GameScene.Start();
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
