// Stand-in for the Unity engine API (UnityEngine.KeyCode): Unity cannot run here.
namespace UnityEngine
{
    public enum KeyCode
    {
        Space,
        R,
        Escape,
        A,
        D,
        P
    }
}
