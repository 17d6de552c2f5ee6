// Stand-in for the Unity engine's object model and frame loop (UnityEngine.Object, GameObject,
// Component, Behaviour, MonoBehaviour, Time, Random, WaitForSeconds, SerializeField). It holds only
// what the game's scripts call, plus Engine, the driver that the console player uses to run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the frames: game time moves only here, in steps of FrameLength. The player builds
    /// scenes through SceneBuilder and reads what the stand-ins print from Output.
    /// </summary>
    public static class Engine
    {
        public const double FrameLength = 1.0 / 30.0;
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<string> Output = new List<string>();
        public static Action<string> SceneBuilder;
        public static long Frames;
        public static bool Loading;
        internal static string SceneToLoad;
        static List<Timer> timers = new List<Timer>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Timer
        {
            public MonoBehaviour Owner;
            public double Due;
            public Action Run;
        }

        public static double Now => Frames * FrameLength;

        public static void Print(string line) => Output.Add(line);

        /// <summary>Runs one frame; returns true when a scene was swapped at its end.</summary>
        public static bool Frame()
        {
            Frames++;
            foreach (var c in Running())
            {
                if (!c.started && c.Runs)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            foreach (var c in Running())
            {
                if (c.started && c.Runs)
                    Call(c, "Update");
            }
            foreach (var t in timers.ToArray())
            {
                if (t.Due > Now + 1e-6)
                    continue;
                timers.Remove(t);
                if (t.Owner.Runs)
                    t.Run();
            }
            if (SceneToLoad == null)
                return false;
            string scene = SceneToLoad;
            SceneToLoad = null;
            foreach (var go in Objects.ToArray())
            {
                if (!go.Root.persistent)
                    go.Remove();
            }
            timers.RemoveAll(t => t.Owner.destroyed);
            SceneBuilder(scene);
            return true;
        }

        /// <summary>Awake (once) and OnEnable for each component of these objects that is active.</summary>
        public static void Wake(IEnumerable<GameObject> objects) =>
            Wake(objects.ToArray().SelectMany(o => o.components.ToArray()).ToArray());

        internal static void Wake(Component[] components)
        {
            foreach (var c in components)
            {
                if (!c.Runs)
                    continue;
                if (!c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                }
                Call(c, "OnEnable");
            }
        }

        /// <summary>The components of the objects that are active, in scene order.</summary>
        public static List<Component> Running() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

        /// <summary>Calls a lifecycle method found by name, public or private, as Unity does.</summary>
        internal static void Call(Component c, string name)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null || c.destroyed)
                return;
            try
            {
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Print("error: " + c.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        internal static void Schedule(MonoBehaviour owner, double delay, Action run) =>
            timers.Add(new Timer { Owner = owner, Due = Now + delay, Run = run });

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Print("error: " + owner.GetType().Name + " coroutine: " + e);
                return;
            }
            double wait = routine.Current is WaitForSeconds w ? w.seconds : FrameLength / 2;
            Schedule(owner, wait, () => Step(owner, routine));
        }
    }

    public class Object
    {
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static Object FindObjectOfType(Type type) =>
            Engine.Running().FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        public static T FindObjectOfType<T>() where T : Object => FindObjectOfType(typeof(T)) as T;

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                go.Remove();
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.Root.persistent = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool persistent;
        public GameObject parent;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        internal GameObject Root => parent == null ? this : parent.Root;

        public IEnumerable<Component> Components => components;

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.Loading)
                Engine.Wake(new[] { c });
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            foreach (var go in Engine.Objects.Where(o => o == this || o.parent == this).OrderBy(o => o != this))
            {
                T found = go == this ? GetComponent<T>() : go.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            if (value && activeInHierarchy && !Engine.Loading)
                Engine.Wake(Engine.Objects.Where(o => o == this || o.IsBelow(this)));
        }

        bool IsBelow(GameObject other) => parent != null && (parent == other || parent.IsBelow(other));

        internal void Remove()
        {
            foreach (var child in Engine.Objects.Where(o => o.parent == this).ToArray())
                child.Remove();
            foreach (var c in components)
                c.destroyed = true;
            Engine.Objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started, destroyed;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal bool Runs => !destroyed && gameObject.activeInHierarchy && (!(this is Behaviour b) || b.enabled);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method, public or private, after the delay in game seconds.</summary>
        public void Invoke(string methodName, float time) =>
            Engine.Schedule(this, time, () => Engine.Call(this, methodName));

        /// <summary>Runs to the first yield now; each WaitForSeconds resumes it in a later frame.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float time => (float)Engine.Now;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;

        /// <summary>A float from min to max, both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * value;

        public static float value => generator.Next(0, 1000001) / 1000000f;
    }
}
