// Stand-in for the Unity engine API (UnityEngine.SceneManagement.SceneManager): Unity cannot run here.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame: the old scene's objects go with their pending
        /// Invokes and coroutines, then the named scene is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.SceneToLoad = sceneName;
        }
    }
}
