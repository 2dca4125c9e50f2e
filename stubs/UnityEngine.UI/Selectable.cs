// Stand-in for Unity's UI controls (Selectable, Button, InputField, Slider): values and events only, no input handling.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick => m_OnClick;
        internal override void OnCloned(Component original) { m_OnClick = new ButtonClickedEvent(); } // listeners added at run time are not copied
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        string m_Text = "";
        OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        public OnChangeEvent onValueChanged => m_OnValueChanged;
        internal override void OnCloned(Component original) { m_OnValueChanged = new OnChangeEvent(); }

        // Setting a different text raises onValueChanged.
        public string text
        {
            get => m_Text;
            set { value ??= ""; if (value == m_Text) return; m_Text = value; onValueChanged.Invoke(value); }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float m_Value;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        SliderEvent m_OnValueChanged = new SliderEvent();
        public SliderEvent onValueChanged => m_OnValueChanged;
        internal override void OnCloned(Component original) { m_OnValueChanged = new SliderEvent(); }

        // Setting a different value (clamped to minValue..maxValue) raises onValueChanged.
        public float value
        {
            get => m_Value;
            set { value = Mathf.Clamp(value, minValue, maxValue); if (value == m_Value) return; m_Value = value; onValueChanged.Invoke(value); }
        }
    }
}
