// Stand-in for the Unity engine's PlayerPrefs, kept in memory. As on a device, a key read as
// another type than it was written answers the default value.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object value) && value is int stored ? stored : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            prefs[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object value) && value is float stored ? stored : defaultValue;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }
}
