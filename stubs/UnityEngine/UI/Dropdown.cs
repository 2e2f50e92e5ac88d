// Stands in for UnityEngine.UI.Dropdown: a list of options and the index of the chosen one; a change
// raises onValueChanged. With no options the value stays as it is; otherwise it is clamped to the
// list. Nothing is drawn.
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
                int clamped = Mathf.Clamp(value, 0, options.Count - 1);
                if (clamped != _value)
                {
                    _value = clamped;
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
