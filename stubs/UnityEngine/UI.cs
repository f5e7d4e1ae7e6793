// Stand-in for Unity: UI text and slider.
using System;

namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text;
}

public class Slider : Behaviour
{
    float current;
    public SliderEvent onValueChanged = new SliderEvent();

    public float value
    {
        get { return current; }
        set
        {
            // No clamping here; Unity's Slider keeps value within minValue and maxValue.
            if (value != current)
            {
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class SliderEvent
    {
        Action<float> calls;

        public void AddListener(Action<float> call)
        {
            calls += call;
        }

        internal void Invoke(float value)
        {
            calls?.Invoke(value);
        }
    }
}
