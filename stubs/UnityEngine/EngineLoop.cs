// Stand-in for the Unity engine's player loop: the host steps one frame at a time. A frame calls
// Start once on each component new since the last frame, then Update, on the scene's active game
// objects. An exception in a message is logged and the frame goes on, as in the engine.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static void Step()
        {
            Component[] components = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.Components).ToArray();
            foreach (Component component in components)
            {
                if (component.started || component.destroyed)
                    continue;
                component.started = true;
                SendMessage(component, "Start");
            }
            foreach (Component component in components)
            {
                if (!component.destroyed)
                    SendMessage(component, "Update");
            }
        }

        internal static void SendMessage(Component component, string message)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, flags, null, Type.EmptyTypes, null);
                if (method == null)
                    continue;
                try
                {
                    method.Invoke(component, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
                return;
            }
        }
    }
}
