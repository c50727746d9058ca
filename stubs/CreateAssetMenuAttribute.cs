// Stand-in for the Unity engine API (UnityEngine.CreateAssetMenuAttribute): Unity cannot run here.
namespace UnityEngine
{
    /// <summary>
    /// Names the editor's menu entry for an asset type; nothing reads it here.
    /// </summary>
    public class CreateAssetMenuAttribute : System.Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
