// Stand-in for the Unity engine API (UnityEngine.Time): Unity cannot run here.
namespace UnityEngine
{
    public static class Time
    {
        private static float scale = 1;

        /// <summary>
        /// At 0, game time stops: Invokes, coroutines and FixedUpdate wait, Update still runs.
        /// </summary>
        public static float timeScale
        {
            get => scale;
            set => Engine.Change(null, ref scale, value, "time scale " + value);
        }

        public static float deltaTime { get; internal set; }
    }
}
