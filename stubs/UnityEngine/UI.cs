// Stand-in for the Unity engine, not Unity's code: the UI components that the game's code uses.
// Nothing is drawn: the start's "show" command prints the Texts.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>
    /// A value from 0 to 1; setting a different value fires onValueChanged with it.
    /// </summary>
    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                float clamped = Math.Clamp(value, 0f, 1f);
                if (clamped != current)
                {
                    current = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }
    }

    /// <summary>
    /// Setting a different isOn fires onValueChanged with it.
    /// </summary>
    public class Toggle : Behaviour
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (value != on)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
