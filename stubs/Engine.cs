// Stand-in for the Unity engine itself, the host's side of it: Unity cannot run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the loaded scene as Unity's player loop would: Awake, then Start before the first
    /// frame, FixedUpdate every Step of game time, Update each frame, then the Invokes and
    /// coroutines that are due. A scene load takes effect at the end of the frame. Every change a
    /// player would see or hear is told through Changed.
    /// </summary>
    public static class Engine
    {
        public const double Step = 0.02;
        private const double Margin = 1e-6;
        private const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static readonly List<GameObject> Objects = new();
        public static readonly Dictionary<string, Action> Scenes = new();
        public static event Action<Object, string> Changed;

        internal static readonly List<MonoBehaviour> ToAwake = new();
        private static readonly List<MonoBehaviour> toStart = new();
        private static readonly List<(MonoBehaviour Owner, string Name, double Due, IEnumerator Routine)> waiting = new();
        private static double fixedTime;
        private static bool building;
        internal static string SceneToLoad;

        /// <summary>
        /// Game time in seconds; it stands still while Time.timeScale is 0.
        /// </summary>
        public static double Now { get; private set; }

        /// <summary>
        /// Opens a scene as pressing Play in the editor would: time, time scale and cursor start
        /// afresh.
        /// </summary>
        public static void Play(string scene)
        {
            building = true;
            Now = fixedTime = 0;
            Time.timeScale = 1;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Load(scene);
        }

        /// <summary>
        /// One frame of Step seconds, with the named key pressed during it.
        /// </summary>
        public static void Frame(string key = null)
        {
            Input.Key = key;
            double passed = Step * Time.timeScale;
            Time.deltaTime = (float)passed;
            Now += passed;
            Awaken();
            for (; fixedTime + Step <= Now + Margin; fixedTime += Step)
            {
                Each("FixedUpdate");
            }
            Each("Update");
            foreach (var due in waiting.Where(w => w.Due <= Now + Margin).OrderBy(w => w.Due).ToList())
            {
                if (waiting.Remove(due) && due.Owner != null)
                {
                    Resume(due.Owner, due.Name, due.Routine);
                }
            }
            EndFrame();
        }

        public static void EndFrame()
        {
            Input.Key = null;
            if (SceneToLoad != null)
            {
                building = true;
                Load(SceneToLoad);
            }
        }

        /// <summary>
        /// Delivers OnTriggerEnter to the target's scripts, with the other object's collider.
        /// </summary>
        public static void Trigger(GameObject target, GameObject other)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, "OnTriggerEnter", other.GetComponent<Collider>());
            }
        }

        public static Component Find(Type type)
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// Calls a script's method by name; an exception is told and the game goes on, as in Unity.
        /// </summary>
        public static void Send(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo found = Method(behaviour, method);
            if (found != null)
            {
                Guard(behaviour, () => found.Invoke(behaviour, args));
            }
        }

        internal static MethodInfo Method(MonoBehaviour behaviour, string method)
        {
            return behaviour.GetType().GetMethod(method, AnyMethod);
        }

        internal static void Tell(Object source, string what)
        {
            if (!building)
            {
                Changed?.Invoke(source, what);
            }
        }

        /// <summary>
        /// Sets a value that a player would notice, and tells it only when it changes.
        /// </summary>
        internal static void Change<T>(Object source, ref T field, T value, string what)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                Tell(source, what);
            }
        }

        internal static IEnumerator Call(MonoBehaviour behaviour, string method)
        {
            Send(behaviour, method);
            yield break;
        }

        internal static void Schedule(MonoBehaviour owner, string name, double delay, IEnumerator routine)
        {
            waiting.Add((owner, name, Now + delay, routine));
        }

        /// <summary>
        /// Runs a coroutine to its next yield; a WaitForSeconds resumes it that much game time
        /// later, anything else on the next frame.
        /// </summary>
        internal static void Resume(MonoBehaviour owner, string name, IEnumerator routine)
        {
            Guard(owner, () =>
            {
                if (routine.MoveNext())
                {
                    Schedule(owner, name, (routine.Current as WaitForSeconds)?.Seconds ?? 0, routine);
                }
            });
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            waiting.RemoveAll(w => w.Owner == owner && w.Name == name);
        }

        private static void Load(string scene)
        {
            SceneToLoad = null;
            Objects.ForEach(o => o.Kill());
            Objects.Clear();
            waiting.Clear();
            ToAwake.Clear();
            toStart.Clear();
            Scenes[scene]();
            building = false;
            Tell(null, "scene " + scene + " loaded");
            Awaken();
        }

        private static void Awaken()
        {
            while (ToAwake.Count > 0)
            {
                MonoBehaviour behaviour = ToAwake[0];
                ToAwake.RemoveAt(0);
                toStart.Add(behaviour);
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in toStart.ToList())
            {
                toStart.Remove(behaviour);
                if (behaviour != null)
                {
                    Send(behaviour, "Start");
                }
            }
        }

        private static void Each(string method)
        {
            foreach (GameObject o in Objects.Where(o => o.activeInHierarchy).ToList())
            {
                foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (behaviour != null)
                    {
                        Send(behaviour, method);
                    }
                }
            }
        }

        private static void Guard(MonoBehaviour behaviour, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                e = (e as TargetInvocationException)?.InnerException ?? e;
                Tell(behaviour, "error " + e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
