// Stand-in for Unity's player loop, MonoBehaviour, coroutines, invokes, Time and scene loading,
// written for this project: Unity itself cannot run here. The host advances the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal int startedFrame;
        internal float resumeAt, resumeAtRealtime;
    }

    class Invocation
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal float nextTime, rate;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        /// <summary>
        /// With no method of that name the routine is null, and Advance then throws a
        /// NullReferenceException to the caller. Unity logs that the coroutine couldn't be started
        /// and goes on.
        /// </summary>
        public Coroutine StartCoroutine(string methodName) =>
            Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName, null), methodName);

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName)) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this)) c.done = true;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invocations.Add(new Invocation { owner = this, methodName = methodName, nextTime = Time.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) =>
            Engine.invocations.RemoveAll(i => i.owner == this && i.methodName == methodName);
    }

    // The frame loop. Awake when a behaviour is added (after a whole scene or clone is built),
    // Start before its first frame, then each frame: FixedUpdate every 0.02 s of scaled time
    // with Rigidbody2D motion, Update, due invokes, due coroutines.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invocations = new List<Invocation>();
        internal static readonly List<Renderer> unseen = new List<Renderer>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static int building, frame;
        static float fixedTime;
        static string sceneToLoad;

        /// <summary>Called with a scene's name when the game loads it; the host builds the scene.</summary>
        public static Action<string> SceneBuilder;

        public static IEnumerable<GameObject> Objects => objects.ToList();

        public static IEnumerable<T> FindAll<T>() where T : Component =>
            objects.ToList().SelectMany(o => o.Components.OfType<T>());

        /// <summary>Awake is held back until the objects made inside are all wired.</summary>
        public static IDisposable Building()
        {
            building++;
            return new EndBuild();
        }

        sealed class EndBuild : IDisposable
        {
            public void Dispose()
            {
                if (--building > 0) return;
                foreach (MonoBehaviour b in pendingAwake.ToList()) Awake(b);
                pendingAwake.Clear();
            }
        }

        internal static void Added(Component c)
        {
            if (c is Renderer r) unseen.Add(r);
            if (!(c is MonoBehaviour b)) return;
            behaviours.Add(b);
            if (building > 0) pendingAwake.Add(b);
            else Awake(b);
        }

        internal static void Removed(MonoBehaviour b)
        {
            behaviours.Remove(b);
            b.StopAllCoroutines();
            invocations.RemoveAll(i => i.owner == b);
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Safe(b, "Awake", () => Call(b, "Awake", null));
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building > 0) return;
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>().ToList()) Awake(b);
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static readonly Dictionary<(Type, string, bool), MethodInfo> messages = new Dictionary<(Type, string, bool), MethodInfo>();

        /// <summary>Calls a message by name at any access level, as Unity does; null when there is none.</summary>
        public static object Call(MonoBehaviour b, string methodName, object value)
        {
            var key = (b.GetType(), methodName, value is null);
            if (!messages.TryGetValue(key, out MethodInfo m)) messages[key] = m = Find(key.Item1, methodName, value is null ? 0 : 1);
            if (m is null) return null;
            try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
        }

        // The nearest declaration of that name, taking no argument or one, the given count first.
        static MethodInfo Find(Type type, string methodName, int arguments)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == methodName && x.GetParameters().Length <= 1)
                    .OrderByDescending(x => x.GetParameters().Length == arguments).FirstOrDefault();
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>
        /// The owner is not checked here. Unity refuses to start a coroutine on an inactive game
        /// object and logs an error.
        /// </summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName, startedFrame = frame };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more = false;
            try { more = !c.done && c.routine.MoveNext(); }
            finally { c.done = !more; }
            if (!more) return;
            // Any yield but the two waits resumes on the next frame. Unity waits for a yielded
            // Coroutine or nested IEnumerator to finish first.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            c.resumeAtRealtime = c.routine.Current is WaitForSecondsRealtime r ? Time.unscaledTime + r.seconds : 0;
        }

        /// <summary>How many exceptions the game's code has thrown; Unity logs each one and goes on.</summary>
        public static int Errors { get; private set; }

        /// <summary>Runs a piece of the game's code; an exception is logged, as Unity does, and the frame goes on.</summary>
        public static void Safe(MonoBehaviour b, string what, Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Errors++;
                Console.Error.WriteLine($"exception in {b?.GetType().Name}.{what}: {e.GetType().Name}: {e.Message}\n{e.StackTrace}");
            }
        }

        /// <summary>Runs one frame that lasts dt seconds of real time.</summary>
        public static void Step(float dt)
        {
            frame++;
            // A long dt is taken whole, and the fixed loop runs every step it holds. Unity caps a
            // frame's time at Time.maximumDeltaTime.
            float scaled = dt * Time.timeScale;
            Time.unscaledTime += dt;
            Time.unscaledDeltaTime = dt;
            Time.time += scaled;

            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.started && Live(b)) { b.started = true; Safe(b, "Start", () => Call(b, "Start", null)); }

            fixedTime += scaled;
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour b in behaviours.ToList()) if (b.started && Live(b)) Safe(b, "FixedUpdate", () => Call(b, "FixedUpdate", null));
                foreach (Rigidbody2D body in FindAll<Rigidbody2D>()) body.Simulate(Time.fixedDeltaTime);
            }

            Time.deltaTime = scaled;
            foreach (MonoBehaviour b in behaviours.ToList()) if (b.started && Live(b)) Safe(b, "Update", () => Call(b, "Update", null));

            foreach (Invocation i in invocations.ToList())
                while (invocations.Contains(i) && !i.owner.destroyed && Time.time >= i.nextTime)
                {
                    i.nextTime += i.rate > 0 ? i.rate : float.MaxValue;
                    Safe(i.owner, i.methodName, () => Call(i.owner, i.methodName, null));
                }

            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.startedFrame != frame && Time.time >= c.resumeAt && Time.unscaledTime >= c.resumeAtRealtime)
                    Safe(c.owner, c.methodName ?? "coroutine", () => Advance(c));
            coroutines.RemoveAll(c => c.done);

            // A new object with a Renderer counts as seen by the camera once it has been drawn.
            foreach (Renderer r in unseen.ToList())
            {
                unseen.Remove(r);
                if (!r.destroyed && r.gameObject.activeInHierarchy) Safe(null, "OnBecameVisible", () => r.gameObject.SendMessage("OnBecameVisible"));
            }

            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject go in objects.ToList().Where(o => o.transform.parent is null && !o.keptOnLoad)) go.DestroyTree();
                SceneBuilder?.Invoke(name);
            }
        }

        internal static void LoadScene(string name) => sceneToLoad = name;

        /// <summary>Destroys every object, kept ones too, and sets the clocks back to zero.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) go.DestroyTree();
            coroutines.Clear();
            invocations.Clear();
            unseen.Clear();
            sceneToLoad = null;
            Errors = 0;
            Time.time = Time.unscaledTime = Time.deltaTime = fixedTime = 0;
            Time.timeScale = 1f;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Unity loads the scene at the end of the frame: all but the kept objects are destroyed.
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
