// Stand-in for the Unity engine: objects, components and behaviours, with only the members that the
// game's scripts, the RevMob stand-in and the example call. There is one scene and nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        public string name { get; set; }

        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            // Destroy takes effect at once in this stub, while Unity waits until the end of the
            // current frame.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                GameObject.all.Remove(gameObject);
                gameObject.components.ForEach(component => component.destroyed = true);
            }
        }

        // There is one scene, so no load ever removes an object.
        public static void DontDestroyOnLoad(Object target) { }

        public static Object[] FindObjectsOfType(Type type, bool includeInactive = false)
        {
            List<GameObject> gameObjects = GameObject.all.Where(gameObject => includeInactive || gameObject.activeSelf).ToList();
            return gameObjects.Concat<Object>(gameObjects.SelectMany(gameObject => gameObject.components))
                .Where(type.IsInstanceOfType).ToArray();
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return FindObjectsOfType(typeof(T), includeInactive).Cast<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public Transform transform { get; } = new Transform();

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only the flag is set here; Unity also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // The component is registered before its Awake runs, so Awake already finds it.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Awake runs here even on an inactive object, while Unity holds it back until the
            // object is first activated.
            component.Call("Awake", null);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                received |= component.Call(methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(gameObject => gameObject.activeSelf && gameObject.name == name);
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Calls the method of that name, public or not, instance or static, with the value where it
        // takes one, and tells whether there was one. As in the engine, an exception is logged and
        // play goes on.
        internal bool Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        private readonly List<Coroutine> routines = new List<Coroutine>();
        private readonly List<Coroutine> invokes = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(routines, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            routines.Remove(routine);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Begin(invokes, Repeat(methodName, time, repeatRate));
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Resumes the routines and then the invokes that are due in game time.
        internal void Step()
        {
            foreach (List<Coroutine> list in new[] { routines, invokes })
            {
                foreach (Coroutine coroutine in list.ToArray())
                {
                    if (list.Contains(coroutine) && Time.time >= coroutine.resumeAt)
                    {
                        Resume(list, coroutine);
                    }
                }
            }
        }

        private IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName, null);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        // Runs the routine at once up to its first yield.
        private static Coroutine Begin(List<Coroutine> list, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            list.Add(coroutine);
            Resume(list, coroutine);
            return coroutine;
        }

        private static void Resume(List<Coroutine> list, Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                list.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
        }
    }

    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal float resumeAt;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }
    }

    // Counts scaled game time, so nothing elapses while Time.timeScale is 0.
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
