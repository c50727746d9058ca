// Stand-in for the Unity engine API (UnityEngine.TextAreaAttribute): Unity cannot run here.
namespace UnityEngine
{
    public class TextAreaAttribute : System.Attribute
    {
    }
}
