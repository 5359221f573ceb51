// Stand-in for the Unity engine, not Unity: the UI parts the scripts wire, and the events behind a button.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Image : Component
    {
        public float fillAmount { get; set; } = 1;
    }

    public class Slider : Component
    {
        public float value { get; set; }
    }
}
