// Stand-in for the Unity engine API (TMPro.TextMeshProUGUI): Unity cannot run here.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        private string value = "";

        public string text
        {
            get => value;
            set
            {
                this.value = value;
                Engine.Tell(this, value);
            }
        }
    }
}
