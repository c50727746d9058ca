// Stand-in for the Unity engine API (UnityEngine.Collider): Unity cannot run here.
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
