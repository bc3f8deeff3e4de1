// Stands in for the Unity engine: objects, their components, cloning and destruction.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        /// <summary>
        /// The clone's components carry the public field values of the original, as the Inspector
        /// values are carried, and the clone is woken at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            foreach (Component part in original.components)
            {
                Component copy = part is Transform ? clone.transform : clone.Attach((Component)Activator.CreateInstance(part.GetType()));
                foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(copy, field.GetValue(part));
                }
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            PlayerLoop.Wake(clone);
            return clone;
        }

        /// <summary>
        /// Unity waits until the end of the frame and also destroys components; this stub removes a
        /// GameObject at once and, without a delay, ignores a component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0)
            {
                PlayerLoop.destroys.Add((Time.time + t, (GameObject)obj));
            }
            else if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                PlayerLoop.objects.Remove(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool awake, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            PlayerLoop.objects.Add(this);
        }

        public Transform transform { get; }

        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.Find(gameObject => gameObject.name == name);
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            if (awake && component is MonoBehaviour script)
            {
                PlayerLoop.Wake(script);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the method, public or private, on each script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!PlayerLoop.Send(this, methodName, value))
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add((Time.time + time, this, methodName));
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;
        public Transform parent;

        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }
}
