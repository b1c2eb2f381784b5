// Stand-in for Unity's UI (UnityEngine.UI): the values that the scripts set and read, and button clicks.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// value is not clamped to 0..maxValue here, unlike Unity's Slider.
        /// </summary>
        public float value, maxValue = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : List<Action>
        {
            public void AddListener(Action call) => Add(call);

            public void Invoke()
            {
                foreach (var call in ToArray())
                    try { call(); }
                    catch (Exception e) { Console.WriteLine($"Exception in {call.Method.Name}: {e}"); }
            }
        }
    }
}
