// Stand-in for the Unity engine API (UnityEngine.Animator): Unity cannot run here.
namespace UnityEngine
{
    /// <summary>
    /// Has no animations to play: it tells each parameter set and each change of speed.
    /// </summary>
    public class Animator : Component
    {
        private float playSpeed = 1;

        public float speed
        {
            get => playSpeed;
            set => Engine.Change(this, ref playSpeed, value, "speed " + value);
        }

        public void SetTrigger(string name)
        {
            Engine.Tell(this, "trigger " + name);
        }

        public void SetBool(string name, bool value)
        {
            Engine.Tell(this, name + " = " + value);
        }

        public void SetFloat(string name, float value)
        {
            Engine.Tell(this, name + " = " + value);
        }
    }
}
