// Stand-in for the Unity engine API (UnityEngine.AudioSource): Unity cannot run here.
namespace UnityEngine
{
    /// <summary>
    /// A sound with no clip: it plays until paused or stopped, and Play starts it over.
    /// </summary>
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Tell(this, "plays");
        }

        public void Pause()
        {
            Halt("pauses");
        }

        public void Stop()
        {
            Halt("stops");
        }

        private void Halt(string what)
        {
            if (isPlaying)
            {
                isPlaying = false;
                Engine.Tell(this, what);
            }
        }
    }
}
