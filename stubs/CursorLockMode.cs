// Stand-in for the Unity engine API (UnityEngine.CursorLockMode): Unity cannot run here.
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }
}
