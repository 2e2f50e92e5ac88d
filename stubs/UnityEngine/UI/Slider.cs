// Stands in for UnityEngine.UI.Slider: a value between minValue and maxValue; a change raises
// onValueChanged. Nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float minValue = 0f;
        public float maxValue = 1f;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        private float _value;

        public float value
        {
            get { return _value; }
            set
            {
                float clamped = Mathf.Clamp(value, minValue, maxValue);
                if (clamped != _value)
                {
                    _value = clamped;
                    onValueChanged.Invoke(_value);
                }
            }
        }
    }
}
