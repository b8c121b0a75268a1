// Stand-in for Unity's UI (UnityEngine.UI): the Text and Slider members that src/ and example/ call.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        float current;

        /// <summary>Runs when value changes, as a scene's On Value Changed wiring does.</summary>
        public event Action<float> onValueChanged;

        public float value
        {
            get => current;
            set
            {
                if (value == current) return;
                current = value;
                onValueChanged?.Invoke(value);
            }
        }
    }
}
