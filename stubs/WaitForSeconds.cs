// Stand-in for the Unity engine API (UnityEngine.WaitForSeconds): Unity cannot run here.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }
}
