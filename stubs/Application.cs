// Stand-in for the Unity engine API (UnityEngine.Application): Unity cannot run here.
namespace UnityEngine
{
    public static class Application
    {
        public static void Quit()
        {
            Engine.Tell(null, "quit asked for");
        }
    }
}
