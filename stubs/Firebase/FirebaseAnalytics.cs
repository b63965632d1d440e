// Stand-in for the Firebase Analytics server: it logs each event and user property it receives.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, double parameterValue)
        {
            Debug.Log("Analytics event " + name + ": " + parameterName + " = " + parameterValue);
        }

        public static void SetUserProperty(string name, string property)
        {
            Debug.Log("Analytics user property " + name + " = " + property);
        }
    }
}
