// Stand-in for the Unity engine API (UnityEngine.Input): Unity cannot run here.
namespace UnityEngine
{
    /// <summary>
    /// A key is down only in the frame the host presses it; any named key counts for anyKey.
    /// </summary>
    public static class Input
    {
        internal static string Key;

        public static bool anyKey => Key != null;

        public static bool GetKeyDown(KeyCode key)
        {
            return Key == key.ToString();
        }
    }
}
