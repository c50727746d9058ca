// Stand-in for the Unity engine API (UnityEngine.Sprite): Unity cannot run here.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
