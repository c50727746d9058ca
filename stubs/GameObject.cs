// Stand-in for the Unity engine API (UnityEngine.GameObject): Unity cannot run here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// An object of the loaded scene with its components. The stand-in's scenes are flat: an
    /// object has no children, so active in hierarchy is active.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => active;

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Engine.Tell(this, value ? "shown" : "hidden");
            }
        }

        /// <summary>
        /// The host's side: a behaviour's Awake runs before the next frame, once the host has set
        /// its fields as a scene file would.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.ToAwake.Add(behaviour);
            }
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponent<T>();
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects.Find(o => o.active && o.name == name);
        }

        internal void Kill()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
        }
    }
}
