// Stand-in for the Unity engine API (UnityEngine.UI.Button): Unity cannot run here.
namespace UnityEngine.UI
{
    public class Button : Component
    {
        private bool enabled = true;

        public bool interactable
        {
            get => enabled;
            set => Engine.Change(this, ref enabled, value, value ? "unlocked" : "locked");
        }
    }
}
