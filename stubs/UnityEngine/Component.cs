// Stand-in for the Unity engine's Component and Behaviour (no Unity here): the parts every script inherits.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        internal virtual void ResetEngineState() { awoken = false; started = false; }

        public GameObject gameObject { get { return go; } }
        /// <summary>
        /// In Unity these shortcut properties are obsolete and throw, telling callers to use
        /// GetComponent; here they return the first matching component.
        /// </summary>
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public Renderer renderer { get { return go.renderer; } }
        public Collider collider { get { return go.collider; } }
        public Collider2D collider2D { get { return go.collider2D; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }

        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool enabledState;

        internal override void ResetEngineState() { base.ResetEngineState(); enabledState = false; }

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                if (!awoken || !go.activeInHierarchy || value == enabledState) return;
                enabledState = value;
                if (this is MonoBehaviour mb) Engine.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && go != null && go.activeInHierarchy; } }
    }
}
