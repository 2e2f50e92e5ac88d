// Stands in for UnityEngine.UI.Graphic: the base of the UI elements that would be drawn (Text,
// Image); it keeps their colour and raycast flag.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        /// <summary>
        /// The element's RectTransform; a UI element always has one, so it is added when missing.
        /// </summary>
        public RectTransform rectTransform
        {
            get
            {
                RectTransform rect = GetComponent<RectTransform>();
                if (rect == null)
                {
                    rect = gameObject.AddComponent<RectTransform>();
                }
                return rect;
            }
        }
    }
}
