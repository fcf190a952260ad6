// Stand-in for the Unity engine, not Unity's code: the UI text, image and button, and the event a button raises.
using UnityEngine.Events;

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        UnityAction listeners;
        public void AddListener(UnityAction call) { listeners += call; }
        public void Invoke() { listeners?.Invoke(); }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text;
    }

    public class Image : Behaviour {
        public Sprite sprite;
    }

    public class Button : Behaviour {
        public UnityEvent onClick = new UnityEvent();
    }
}
