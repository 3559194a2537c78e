// Stand-in for the Knob control of the VJUI asset (not served as a package): a selectable with a
// value in 0..1 that reports changes through onValueChanged. Only the members the code uses.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace VJUI
{
    public class Knob : Selectable
    {
        [SerializeField] private float _value;

        public UnityEvent<float> onValueChanged = new KnobEvent();

        public Graphic graphic;

        public float value
        {
            get { return _value; }
            set {
                var v = Mathf.Clamp01(value);
                if (v == _value) return;
                _value = v;
                if (onValueChanged != null) onValueChanged.Invoke(v);
            }
        }

        public class KnobEvent : UnityEvent<float> { }
    }
}
