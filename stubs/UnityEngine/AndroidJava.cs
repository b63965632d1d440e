// Stand-in for the Unity engine's bridge to the Android device's Java classes. The stand-in
// device has Google Play services, so isGooglePlayServicesAvailable answers 0 (SUCCESS).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "isGooglePlayServicesAvailable")
                return (T)(object)0;
            throw new NotSupportedException("The stand-in device has no method " + className + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        /// <summary>
        /// Static calls and fields give an object of this class, such as an instance or the
        /// current activity.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
        {
            return (T)(object)new AndroidJavaObject(className);
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)(object)new AndroidJavaObject(className);
        }
    }
}
