// Stands in for the phone: the Android activity that Unity reaches through AndroidJavaClass. The
// current activity records each call by its method name, in order, so that the host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        /// <summary>Gives the current activity.</summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            return new T();
        }
    }
}
