// Stand-in for the Unity engine API (UnityEngine.UI.Image): Unity cannot run here.
namespace UnityEngine.UI
{
    /// <summary>
    /// The art is absent: an image is only its object, shown or hidden.
    /// </summary>
    public class Image : Component
    {
    }
}
