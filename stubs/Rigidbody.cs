// Stand-in for the Unity engine API (UnityEngine.Rigidbody): Unity cannot run here.
namespace UnityEngine
{
    /// <summary>
    /// Holds the velocity the scripts set; the stand-in has no physics to move the object.
    /// </summary>
    public class Rigidbody : Component
    {
        private Vector3 current;

        public Vector3 velocity
        {
            get => current;
            set => Engine.Change(this, ref current, value, "velocity " + value);
        }
    }
}
