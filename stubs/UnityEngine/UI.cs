// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events): UI components that hold what a
// player would see, and buttons whose onClick the host invokes for a press.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public Sprite sprite;

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }

        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class RawImage : Behaviour { }

    public class Slider : Behaviour
    {
        float current;

        public float minValue = 0;
        public float maxValue = 1;

        public float value
        {
            get => current;
            // Setting the value raises no change event here, unlike Unity's Slider, which invokes
            // onValueChanged.
            set => current = value < minValue ? minValue : value > maxValue ? maxValue : value;
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}
