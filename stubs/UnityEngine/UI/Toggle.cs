// Stands in for UnityEngine.UI.Toggle: an on/off value; a change raises onValueChanged. Nothing is
// drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        private bool _isOn = true;

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (value != _isOn)
                {
                    _isOn = value;
                    onValueChanged.Invoke(_isOn);
                }
            }
        }
    }
}
