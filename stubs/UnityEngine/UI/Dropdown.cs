// Stands in for UnityEngine.UI.Dropdown: a list of options and the index of the chosen one; a change
// raises onValueChanged. With no options the value stays as it is; otherwise a value other than the
// current one is clamped to the list and raised. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : MonoBehaviour
    {
        [Serializable]
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        private int _value;

        public int value
        {
            get { return _value; }
            set
            {
                if (options.Count == 0)
                {
                    return;
                }
                if (value != _value)
                {
                    _value = Mathf.Clamp(value, 0, options.Count - 1);
                    onValueChanged.Invoke(_value);
                }
            }
        }

        public void AddOptions(List<string> options)
        {
            foreach (string option in options)
            {
                this.options.Add(new OptionData(option));
            }
        }
    }
}
