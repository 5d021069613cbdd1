// Stand-in for the Unity engine's UI buttons and images, and its events.
using System;

namespace UnityEngine.UI {
    public class Button : Behaviour {
    }

    public class Image : Behaviour {
        public Sprite sprite;
    }
}

namespace UnityEngine.Events {
    public class UnityEvent {
        Action calls;

        public void AddListener(Action call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}
