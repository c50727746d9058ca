// Stand-in for the Unity engine API (UnityEngine.ScriptableObject): Unity cannot run here.
namespace UnityEngine
{
    /// <summary>
    /// A data asset. CreateInstance is how the host makes the assets a scene refers to.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T { name = typeof(T).Name };
        }
    }
}
