// Stand-in for the Unity engine API (UnityEngine.SerializeField): Unity cannot run here.
namespace UnityEngine
{
    /// <summary>
    /// Marks a private field that a scene or asset fills; the host sets it as the file would.
    /// </summary>
    public class SerializeField : System.Attribute
    {
    }
}
