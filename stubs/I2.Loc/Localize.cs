// Stand-in for I2 Localization's Localize component: on enable it translates the Text beside it, taking the text it first finds as the term.
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        private string _term;

        private void OnEnable()
        {
            Text text = GetComponent<Text>();
            if (text == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(_term))
            {
                _term = text.text;
            }
            text.text = LocalizationManager.GetTranslation(_term);
        }
    }
}
