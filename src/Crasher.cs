using System;
using UnityEngine;

/// <summary>
/// Crashes the program when the engine starts it: crashType 0 by unbounded recursion, any other
/// by a fatal error.
/// </summary>
public class Crasher : MonoBehaviour
{
    public int crashType;

    void Start()
    {
        if (crashType == 0)
            Recurse(0);
        else
            Environment.FailFast("Crasher: forced crash " + crashType);
    }

    private static int Recurse(int depth)
    {
        return Recurse(depth + 1) + 1;
    }
}
