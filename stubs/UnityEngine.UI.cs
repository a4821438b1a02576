// Stand-in for the engine's UI module (UnityEngine.UI): the widgets hold their state; the player
// prints them and delivers the taps.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    /// <summary>
    /// The value is kept between 0 and maxValue, as the engine does.
    /// </summary>
    public class Slider : Component
    {
        private float currentValue;
        private float currentMaxValue = 1;

        public float value
        {
            get { return currentValue; }
            set { currentValue = Math.Clamp(value, 0, currentMaxValue); }
        }

        public float maxValue
        {
            get { return currentMaxValue; }
            set
            {
                currentMaxValue = value;
                this.value = currentValue;
            }
        }
    }

    public class Button : Component
    {
        public Action onClick;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}
