// Stands in for the Unity engine: MonoBehaviour with its coroutines and Invoke, and Engine, the
// frame loop that Unity runs and that the player and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal List<Engine.Routine> routines = new List<Engine.Routine>();

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine running = new Engine.Routine { steps = routine };
            if (Engine.Step(running))
            {
                routines.Add(running);
            }
        }

        public void StartCoroutine(string methodName)
        {
            // Unlike Unity's StartCoroutine, which returns a Coroutine handle, this returns
            // nothing, so a started routine cannot be stopped.
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(InvokeLater(methodName, time));
        }

        private IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }

        internal override Component CloneFor(GameObject copy)
        {
            MonoBehaviour clone = (MonoBehaviour)base.CloneFor(copy);
            clone.awoken = false;
            clone.started = false;
            clone.routines = new List<Engine.Routine>();
            return clone;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The frame loop, in Unity's order: when a scene loads, Awake then OnEnable for each active
    /// component; Start before a component's first Update; Update for the components active in the
    /// hierarchy; then the coroutines and Invokes whose time has come. Frames run in real time.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<Exception> errors = new List<Exception>();
        public static bool hasQuit;
        internal static bool loading;
        private static bool _inFrame;
        private static int _frameCount;
        private static string _pendingScene;
        private static readonly Stopwatch _clock = Stopwatch.StartNew();
        private static double _lastFrame;

        internal class Routine
        {
            public IEnumerator steps;
            public int frame;
            public double time;
        }

        private static double Now => _clock.Elapsed.TotalSeconds;

        public static void Frame()
        {
            _inFrame = true;
            _frameCount++;
            Time.deltaTime = (float)(Now - _lastFrame);
            _lastFrame = Now;
            LoadPendingScene();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started && IsRunning(b)))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started && IsRunning(b)))
            {
                Send(behaviour, "Update");
            }
            // Routines advance for every component, even when it is disabled or its object is
            // inactive; Unity instead stops an object's coroutines when the object is deactivated.
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                foreach (Routine routine in behaviour.routines.ToArray())
                {
                    if (routine.frame < _frameCount && routine.time <= Now && !Step(routine))
                    {
                        behaviour.routines.Remove(routine);
                    }
                }
            }
            Input.EndFrame();
            _inFrame = false;
        }

        /// <summary>
        /// Sends OnApplicationPause to every component, as when the app goes to the background.
        /// </summary>
        public static void Pause(bool pauseStatus)
        {
            SendAll("OnApplicationPause", pauseStatus);
        }

        internal static void SendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Send(behaviour, message, args);
            }
        }

        /// <summary>
        /// Builds a scene that was registered under that name, once the current one's objects are
        /// gone: at once outside a frame, at the start of the next frame inside one.
        /// </summary>
        internal static void LoadScene(string sceneName)
        {
            _pendingScene = sceneName;
            if (!_inFrame)
            {
                LoadPendingScene();
            }
        }

        private static void LoadPendingScene()
        {
            if (_pendingScene == null)
            {
                return;
            }
            Action build = scenes[_pendingScene];
            _pendingScene = null;
            // The old objects are dropped without OnDisable or OnDestroy, both of which Unity
            // sends when a scene unloads.
            objects.Clear();
            loading = true;
            build();
            loading = false;
            foreach (GameObject gameObject in objects.Where(o => o.activeInHierarchy).ToArray())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    Wake(behaviour);
                }
            }
        }

        internal static void Enable(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                Wake(behaviour);
            }
            foreach (Transform child in gameObject.transform.children.Where(c => c.gameObject.activeSelf).ToArray())
            {
                Enable(child.gameObject);
            }
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled)
            {
                Send(behaviour, "OnEnable");
            }
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static bool Step(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Log(e);
                return false;
            }
            routine.frame = _frameCount;
            // Any yielded value other than WaitForSeconds, such as null, a nested IEnumerator or
            // another yield instruction, waits just one frame here, whereas Unity waits for a
            // nested coroutine to finish.
            routine.time = Now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = Method(behaviour.GetType(), message);
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
        }

        /// <summary>
        /// As in Unity, an exception in a script is logged and the frame goes on.
        /// </summary>
        private static void Log(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }
}
