// Stand-in for Unity's UI and events: only the members Flip It's scripts call, written from those callers.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) { call(); }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        /// <summary>
        /// A field here, a property in Unity.
        /// </summary>
        public string text;
    }

    public class Button : Behaviour
    {
        public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
    }
}
