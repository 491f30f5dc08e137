// Stand-in for Unity's player loop, not Unity itself: what a host needs to drive the engine stand-in.
// It registers and loads scenes built in code, runs frames on a simulated clock, presses keys, and
// delivers calls by name, collisions and the app's pause and resume to the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public int frame;
        }

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const double Epsilon = 1e-6;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> unawoken = new List<Component>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static string pendingScene;
        static KeyCode pressed;
        internal static KeyCode keyDown;
        internal static double realtime;
        static double time;
        static int frame;
        static bool paused;

        public static string sceneName { get; private set; }

        /// <summary>Set by Application.Quit: the host stops the game.</summary>
        public static bool quitRequested { get; internal set; }

        public static IEnumerable<GameObject> Roots
        {
            get { return objects.Where(o => o.transform.parent == null).ToArray(); }
        }

        public static string Prefs
        {
            get { return PlayerPrefs.Listing(); }
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>Destroys every object, clears the clock, the keys, the schedules and a quit, and rereads PlayerPrefs.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray())
            {
                DestroyNow(o);
            }
            unawoken.Clear();
            unstarted.Clear();
            doomed.Clear();
            invocations.Clear();
            routines.Clear();
            Resources.loaded.Clear();
            pendingScene = sceneName = null;
            pressed = keyDown = KeyCode.None;
            realtime = time = frame = 0;
            paused = quitRequested = false;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            PlayerPrefs.Reload();
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad does not keep, builds the scene, then wakes
        /// its components; Start follows before their first Update.
        /// </summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered");
                return;
            }
            foreach (GameObject o in Roots.Where(o => !o.kept))
            {
                DestroyNow(o);
            }
            sceneName = name;
            build();
            Wake();
            EndOfFrame();
        }

        internal static void RequestLoad(string name)
        {
            pendingScene = name;
        }

        /// <summary>Runs frames of the given length for that long; while the app is paused only the clock moves.</summary>
        public static void Wait(float seconds, float frameLength)
        {
            if (paused)
            {
                realtime += seconds;
                return;
            }
            for (int n = (int)Math.Ceiling(seconds / frameLength - Epsilon); n > 0; n--)
            {
                Frame(frameLength);
            }
        }

        static void Frame(float seconds)
        {
            frame++;
            realtime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            keyDown = pressed;
            pressed = KeyCode.None;
            Wake();
            foreach (MonoBehaviour script in unstarted.Where(Live).ToArray())
            {
                unstarted.Remove(script);
                Call(script, "Start");
            }
            // Only Awake, Start, Update and the scheduled calls run here; Unity also calls
            // OnEnable, OnDisable, FixedUpdate and LateUpdate, which no script gets from this
            // loop.
            foreach (MonoBehaviour script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(Live).ToArray())
            {
                Call(script, "Update");
            }
            foreach (Invocation invocation in invocations.ToArray())
            {
                if (invocation.target.destroyed)
                {
                    invocations.Remove(invocation);
                }
                else if (time >= invocation.due - Epsilon)
                {
                    if (invocation.repeat < 0)
                    {
                        invocations.Remove(invocation);
                    }
                    invocation.due += invocation.repeat;
                    Call(invocation.target, invocation.method);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed)
                {
                    routines.Remove(routine);
                }
                else if (frame > routine.frame && time >= routine.resumeAt - Epsilon)
                {
                    Step(routine);
                }
            }
            keyDown = KeyCode.None;
            EndOfFrame();
        }

        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        /// <summary>
        /// A call by the object's name, as a UI button or UnitySendMessage makes it: every script of
        /// the active object that has the method gets it, with at most one argument.
        /// </summary>
        public static void Send(string objectName, string method, string argument)
        {
            GameObject target = Target(objectName);
            MonoBehaviour[] scripts = target.GetComponents<MonoBehaviour>().Where(s => Method(s, method) != null).ToArray();
            if (scripts.Length == 0)
            {
                throw new ArgumentException(objectName + " has no method " + method);
            }
            foreach (MonoBehaviour script in scripts)
            {
                ParameterInfo[] parameters = Method(script, method).GetParameters();
                if (parameters.Length > 0 && argument == null)
                {
                    throw new ArgumentException(method + " takes an argument");
                }
                object[] arguments = parameters.Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray();
                Call(script, method, arguments);
            }
        }

        /// <summary>The physics stand-in: the object touches a new object with that tag.</summary>
        public static void Collide(string objectName, string tag)
        {
            GameObject target = Target(objectName);
            Collision collision = new Collision { gameObject = new GameObject(tag) { tag = tag } };
            Broadcast(target.components, "OnCollisionEnter", collision);
            // OnCollisionStay comes once, right after OnCollisionEnter; Unity sends it every
            // physics step for as long as the contact lasts. The Collision carries only the other
            // object.
            Broadcast(target.components, "OnCollisionStay", collision);
        }

        public static void Pause()
        {
            paused = true;
            Broadcast(objects.SelectMany(o => o.components), "OnApplicationPause", true);
        }

        public static void Resume()
        {
            paused = false;
            Broadcast(objects.SelectMany(o => o.components), "OnApplicationPause", false);
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, due = time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == target && i.method == method);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        internal static void Destroy(Object obj)
        {
            doomed.Add(obj);
        }

        public static GameObject Target(string objectName)
        {
            return GameObject.Find(objectName) ?? throw new ArgumentException("no active object named " + objectName);
        }

        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            // Any yielded value other than WaitForSeconds waits until the next frame; Unity treats
            // others, such as a nested IEnumerator or WaitForEndOfFrame, as waits of their own.
            routine.resumeAt = time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
        }

        static bool Live(Component component)
        {
            return !component.destroyed && component.gameObject.activeInHierarchy && (!(component is Behaviour b) || b.enabled);
        }

        static void Wake()
        {
            // Awake runs only here, at a scene load or the start of a frame, so a component added
            // or activated mid-frame wakes later; Unity calls Awake at once inside AddComponent or
            // SetActive for an object active in the hierarchy.
            foreach (Component component in unawoken.Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToArray())
            {
                unawoken.Remove(component);
                if (component is MonoBehaviour script)
                {
                    unstarted.Add(script);
                    Call(script, "Awake");
                }
            }
        }

        static void Broadcast(IEnumerable<Component> components, string method, object argument)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(Live).ToArray())
            {
                Call(script, method, argument);
            }
        }

        static MethodInfo Method(MonoBehaviour script, string name)
        {
            for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        /// <summary>
        /// A script without the method is passed over. As in Unity, an exception in a script is
        /// logged and the frame goes on.
        /// </summary>
        static void Call(MonoBehaviour script, string name, params object[] arguments)
        {
            MethodInfo method = Method(script, name);
            try
            {
                method?.Invoke(script, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        static void EndOfFrame()
        {
            foreach (Object obj in doomed.ToArray())
            {
                if (obj is GameObject o)
                {
                    DestroyNow(o);
                }
                else if (obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            doomed.Clear();
            string next = pendingScene;
            pendingScene = null;
            if (next != null)
            {
                LoadScene(next);
            }
        }

        static void DestroyNow(GameObject o)
        {
            foreach (Transform child in o.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            o.transform.SetParent(null);
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            objects.Remove(o);
        }
    }
}
