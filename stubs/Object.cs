// Stand-in for the Unity engine API (UnityEngine.Object): Unity cannot run here.
#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    /// <summary>
    /// Base of everything in a scene. As in Unity, a destroyed object compares equal to null, so
    /// a singleton left over from an unloaded scene reads as missing.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject && !gameObject.destroyed)
            {
                gameObject.Kill();
                Engine.Objects.Remove(gameObject);
                Engine.Tell(gameObject, "destroyed");
            }
        }

        /// <summary>
        /// The first T on an active object of the loaded scene.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Find(typeof(T)) as T;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed;
            bool bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }
}
