// Stand-in for the Unity engine API (UnityEngine.MonoBehaviour): Unity cannot run here.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// A script. The engine finds its lifecycle methods, and the methods named to Invoke and
    /// StartCoroutine, by name, private ones too, as Unity does; both wait in game time.
    /// </summary>
    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, null, time, Engine.Call(this, methodName));
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Resume(this, methodName, (IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
        }

        public void StopCoroutine(string methodName)
        {
            Engine.Stop(this, methodName);
        }
    }
}
