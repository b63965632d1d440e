using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The debug console. A typed line "Name arg…" calls the public method CMD_Name of one of its
/// command holders, each argument converted to its parameter's type.
/// </summary>
public class DebugCommanderBehaviour : MonoBehaviour
{
    private const string COMMAND_PREFIX = "CMD_";

    public AbstractCommanderHolder[] commandHolders;

    void Awake()
    {
        StationInjector.the.Register(this);
    }

    void Start()
    {
        foreach (AbstractCommanderHolder holder in commandHolders)
            holder.Init();
    }

    /// <summary>
    /// An unknown command or wrong arguments are said on the console; a command that throws is
    /// logged and the console goes on.
    /// </summary>
    public void RunCommand(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;

        foreach (AbstractCommanderHolder holder in commandHolders)
        {
            MethodInfo method = holder.GetType().GetMethod(COMMAND_PREFIX + words[0], BindingFlags.Instance | BindingFlags.Public);
            if (method == null)
                continue;

            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = ConvertArguments(parameters, words);
            if (arguments == null)
            {
                Debug.LogError("Wrong arguments, usage: " + words[0] + string.Concat(parameters.Select(p => " " + p.Name)));
                return;
            }

            try
            {
                method.Invoke(holder, arguments);
            }
            // Running out of memory is not survived: it ends the program, as it ends the engine.
            catch (TargetInvocationException e) when (!(e.InnerException is OutOfMemoryException))
            {
                Debug.LogException(e.InnerException);
            }
            return;
        }

        Debug.LogError("Unknown command: " + words[0]);
    }

    private static object[] ConvertArguments(ParameterInfo[] parameters, string[] words)
    {
        if (parameters.Length != words.Length - 1)
            return null;

        try
        {
            return parameters.Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        }
        catch (Exception e) when (e is FormatException || e is OverflowException)
        {
            return null;
        }
    }
}
