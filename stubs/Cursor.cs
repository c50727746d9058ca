// Stand-in for the Unity engine API (UnityEngine.Cursor): Unity cannot run here.
namespace UnityEngine
{
    public static class Cursor
    {
        private static CursorLockMode mode;
        private static bool shown = true;

        public static CursorLockMode lockState
        {
            get => mode;
            set => Engine.Change(null, ref mode, value, "cursor " + value);
        }

        public static bool visible
        {
            get => shown;
            set => Engine.Change(null, ref shown, value, value ? "cursor shown" : "cursor hidden");
        }
    }
}
