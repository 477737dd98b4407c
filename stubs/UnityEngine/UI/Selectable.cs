// Stand-in for the Unity engine: UnityEngine.UI controls (Selectable, Button, Toggle, ToggleGroup,
// InputField, Slider, Scrollbar, Dropdown). Clicks come from the console (HostConsole).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;

        public Selectable FindSelectableOnDown() { return Nearest(-1); }
        public Selectable FindSelectableOnUp() { return Nearest(1); }

        // The nearest active, interactable Selectable above (dir 1) or below (dir -1) this one.
        Selectable Nearest(int dir)
        {
            Vector3 me = transform.position;
            Selectable best = null;
            float bestDist = float.MaxValue;
            foreach (GameObject go in HostConsole.Objects(true))
            {
                Selectable s = HostConsole.Comp<Selectable>(go);
                if (s == null || s == this || !s.interactable || !s.enabled) continue;
                Vector3 p = s.transform.position;
                if ((p.y - me.y) * dir <= 0) continue;
                float d = (p.x - me.x) * (p.x - me.x) + (p.y - me.y) * (p.y - me.y);
                if (d < bestDist) { bestDist = d; best = s; }
            }
            return best;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// This invokes onClick even when interactable is false, unlike Unity, which ignores clicks
        /// on a non-interactable Button.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { onClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool on;

        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;

        // Fires onValueChanged only when the value changes. In a group that can't be all off, the last one
        // on stays on, and turning one on turns the others off.
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                List<Toggle> others = group != null ? group.Others(this) : new List<Toggle>();
                if (!value && group != null && !group.allowSwitchOff && !others.Exists(t => t.on)) return;
                on = value;
                if (on)
                    foreach (Toggle t in others) if (t.on) { t.on = false; t.onValueChanged.Invoke(false); }
                onValueChanged.Invoke(on);
            }
        }

        /// <summary>
        /// This flips even when interactable is false, unlike Unity's Toggle.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { isOn = !isOn; }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;

        internal List<Toggle> Others(Toggle me)
        {
            List<Toggle> list = new List<Toggle>();
            foreach (GameObject go in HostConsole.Objects(false))
            {
                Toggle t = HostConsole.Comp<Toggle>(go);
                if (t != null && t != me && t.group == this) list.Add(t);
            }
            return list;
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }

        string str = "";

        public ContentType contentType;
        /// <summary>
        /// Setting text raises no event here, unlike Unity's InputField, which fires
        /// onValueChanged.
        /// </summary>
        public string text { get { return str; } set { str = value ?? ""; } }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        float val;

        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            get { return val; }
            set { value = Mathf.Clamp01(value); if (val == value) return; val = value; onValueChanged.Invoke(val); }
        }
    }

    public class Scrollbar : Selectable
    {
        float sz = 0.2f;

        public float size { get { return sz; } set { sz = Mathf.Clamp01(value); } }
    }

    public class Dropdown : Selectable
    {
        internal List<string> options = new List<string>();
        int val;

        /// <summary>
        /// This Dropdown has no onValueChanged, unlike Unity's, which fires it when the value
        /// changes.
        /// </summary>
        public int value { get { return val; } set { val = Math.Max(0, Math.Min(value, options.Count - 1)); } }

        public void AddOptions(List<string> options) { this.options.AddRange(options); }
    }
}
