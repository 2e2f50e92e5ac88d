// Stands in for UnityEngine.UI.Image: keeps its sprite and fill amount; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        private float _fillAmount = 1f;
        private Sprite _sprite;

        /// <summary>
        /// The filled part, from 0 to 1 (values outside are clamped).
        /// </summary>
        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = Mathf.Clamp01(value); }
        }

        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; }
        }
    }
}
