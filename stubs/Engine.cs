// Stands in for the Unity engine: input, time, the application and the console.
using System;

namespace UnityEngine
{
    public static class Input
    {
        /// <summary>Set by the host from the fingers on the screen.</summary>
        public static int touchCount;
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Application
    {
        /// <summary>Read by the host, which ends its player loop as the engine would close.</summary>
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
