// Stand-in for the Unity engine's frame loop: the host surface that Unity keeps to itself, for the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
            public int frame;
        }

        internal static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static Scene activeScene;
        internal static int pendingScene = -1;
        static readonly List<GameObject> destroying = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<MonoBehaviour> awaking;
        static Touch[] nextTouches = new Touch[0];
        static readonly List<GameObject> touched = new List<GameObject>();
        static int frameCount;

        public static bool quit;
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        // Registers the build's scenes in order, each with a builder of its objects.
        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        // Opens a scene of the build now: its objects are created, then all Awake.
        public static void Open(int index)
        {
            foreach (GameObject gameObject in objects) { gameObject.destroyed = true; }
            objects = new List<GameObject>();
            routines.Clear();
            touched.Clear();
            pendingScene = -1;
            quit = false;
            activeScene = new Scene { name = scenes[index].name, buildIndex = index };
            awaking = new List<MonoBehaviour>();
            scenes[index].build();
            List<MonoBehaviour> created = awaking;
            awaking = null;
            foreach (MonoBehaviour behaviour in created) { Call(behaviour, "Awake"); }
        }

        // Advances one frame of 1/60 s.
        public static void Frame()
        {
            frameCount++;
            // Every frame lasts exactly 1/60 s in this stub, so Time.time after n frames is n/60,
            // where Unity measures each frame's real duration.
            Time.deltaTime = 1f / 60f;
            Time.time += Time.deltaTime;
            Input.touches = nextTouches;
            if (nextTouches.Length > 0) { Input.mousePosition = nextTouches[0].position; }
            nextTouches = new Touch[0];

            // Only Start, OnMouseDown, Update, coroutines and, through Collide, OnCollisionEnter
            // are called; unlike Unity, this loop never calls OnEnable, FixedUpdate or LateUpdate.
            List<MonoBehaviour> behaviours = Running();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started) { behaviour.started = true; Call(behaviour, "Start"); }
            }
            foreach (GameObject gameObject in objects.ToArray())
            {
                // Each active body is stepped once per frame by deltaTime, where Unity steps
                // physics on its own fixed timestep.
                if (gameObject.activeSelf) { gameObject.GetComponent<Rigidbody>()?.Step(Time.deltaTime); }
            }
            foreach (GameObject gameObject in touched)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && Runs(behaviour)) { Call(behaviour, "OnMouseDown"); }
                }
            }
            touched.Clear();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Runs(behaviour)) { Call(behaviour, "Update"); }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeSelf) { routines.Remove(routine); }
                else if (routine.frame < frameCount && Time.time >= routine.until) { Step(routine); }
            }

            foreach (GameObject gameObject in destroying)
            {
                gameObject.destroyed = true;
                objects.Remove(gameObject);
            }
            destroying.Clear();
            if (pendingScene >= 0) { Open(pendingScene); }
        }

        // A touch on the object's collider: its scripts' OnMouseDown in the next frame, after Start and before Update.
        public static void Touch(GameObject gameObject)
        {
            touched.Add(gameObject);
        }

        // The touches of the next frame.
        public static void SetTouches(params Touch[] touches)
        {
            nextTouches = touches;
        }

        // The two objects collide: each gets OnCollisionEnter about the other.
        public static void Collide(GameObject a, GameObject b)
        {
            Hit(a, b);
            Hit(b, a);
        }

        static void Hit(GameObject gameObject, GameObject other)
        {
            Collision collision = new Collision { gameObject = other, rigidbody = other.GetComponent<Rigidbody>() };
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && Runs(behaviour)) { Call(behaviour, "OnCollisionEnter", collision); }
            }
        }

        internal static void Added(Component component)
        {
            if (!(component is MonoBehaviour behaviour)) { return; }
            // Awake runs at once even on an inactive object, where Unity waits until the object is
            // activated.
            if (awaking != null) { awaking.Add(behaviour); }
            else { Call(behaviour, "Awake"); }
        }

        internal static void Destroy(GameObject gameObject)
        {
            destroying.Add(gameObject);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more = false;
            try { more = routine.body.MoveNext(); }
            catch (Exception e) { Console.WriteLine(e); }
            if (!more) { routines.Remove(routine); return; }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.until = wait == null ? 0f : Time.time + wait.seconds;
            routine.frame = frameCount;
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour && Runs(behaviour)) { running.Add(behaviour); }
                }
            }
            return running;
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeSelf && !behaviour.gameObject.destroyed;
        }

        // An exception in a script's callback is printed and the frame goes on, as Unity does.
        static void Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) { return; }
            try { method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }
}
