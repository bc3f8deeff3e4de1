// Stands in for the Unity engine: the scene and the player loop that runs its scripts, driven by
// the host program one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scene's scripts one frame at a time, and each frame is a fixed 0.02-second step
    /// with exactly one FixedUpdate, unlike Unity, which can run several fixed steps or none in a
    /// frame and lets deltaTime vary. Each frame starts the new scripts, runs FixedUpdate, checks
    /// triggers, runs Update, then runs the invokes and destroys that are due.
    /// </summary>
    public static class PlayerLoop
    {
        /// <summary>One frame, and one fixed step, of game time in seconds.</summary>
        public const float step = 0.02f;

        public static List<GameObject> objects = new List<GameObject>();
        internal static List<(float time, MonoBehaviour script, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static List<(float time, GameObject target)> destroys = new List<(float, GameObject)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;

        /// <summary>Empties the scene and sets the clock, the touches and the phone back to the beginning.</summary>
        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            frame = 0;
            Time.time = 0;
            Input.touchCount = 0;
            Application.quitRequested = false;
            AndroidJavaObject.calls.Clear();
        }

        /// <summary>Awake on each scene object that the host has set up.</summary>
        public static void Awaken()
        {
            foreach (GameObject gameObject in objects.ToList())
            {
                Wake(gameObject);
            }
        }

        internal static void Wake(GameObject gameObject)
        {
            if (gameObject.awake)
            {
                return;
            }
            gameObject.awake = true;
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Wake(script);
            }
        }

        internal static void Wake(MonoBehaviour script)
        {
            Call(script, "Awake");
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            Time.time = frame * step;
            Time.deltaTime = step;
            foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            Each("FixedUpdate");
            Triggers();
            Each("Update");
            foreach (var invoke in invokes.Where(invoke => Due(invoke.time)).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.script.gameObject.destroyed)
                {
                    continue;
                }
                Call(invoke.script, invoke.method);
            }
            foreach (var destroy in destroys.Where(destroy => Due(destroy.time)).ToList())
            {
                destroys.Remove(destroy);
                Object.Destroy(destroy.target);
            }
        }

        /// <summary>Whether a time has come, allowing for the float sums that made it.</summary>
        static bool Due(float time)
        {
            return time <= Time.time + 1e-4f;
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour script in Scripts().Where(script => script.started))
            {
                if (!script.gameObject.destroyed)
                {
                    Call(script, method);
                }
            }
        }

        /// <summary>
        /// Raises OnTriggerEnter and OnTriggerExit on both objects when two colliders' boxes,
        /// position ± localScale / 2 in x and y, begin or stop overlapping.
        /// </summary>
        static void Triggers()
        {
            touching.RemoveWhere(pair => pair.Item1.gameObject.destroyed || pair.Item2.gameObject.destroyed);
            List<Collider> colliders = objects.Select(gameObject => gameObject.GetComponent<Collider>()).Where(collider => collider != null).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Overlap is judged from position and localScale boxes in x and y only,
                    // ignoring rotation and the collider's own shape, and with no Rigidbody
                    // needed, unlike Unity, whose physics raises trigger messages only when one of
                    // the two colliders has a Rigidbody.
                    bool overlap = Overlap(a.transform.position.x, b.transform.position.x, a.transform.localScale.x, b.transform.localScale.x)
                        && Overlap(a.transform.position.y, b.transform.position.y, a.transform.localScale.y, b.transform.localScale.y);
                    if (overlap != touching.Contains((a, b)))
                    {
                        string message = overlap ? "OnTriggerEnter" : "OnTriggerExit";
                        if (overlap) touching.Add((a, b)); else touching.Remove((a, b));
                        Send(a.gameObject, message, b);
                        Send(b.gameObject, message, a);
                    }
                }
            }
        }

        static bool Overlap(float a, float b, float sizeA, float sizeB)
        {
            return Math.Abs(a - b) * 2 < Math.Abs(sizeA) + Math.Abs(sizeB);
        }

        /// <summary>Calls the method on every script of the object; false when none has it.</summary>
        internal static bool Send(GameObject gameObject, string methodName, params object[] args)
        {
            bool found = false;
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                found |= Call(script, methodName, args);
            }
            return found;
        }

        static bool Call(MonoBehaviour script, string methodName, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
            return true;
        }
    }
}
