// Stands in for UnityEngine.UI.Text: keeps its string and how it would be set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public HorizontalWrapMode horizontalOverflow = HorizontalWrapMode.Wrap;
        public VerticalWrapMode verticalOverflow = VerticalWrapMode.Truncate;

        private Font _font;

        public Font font
        {
            get { return _font; }
            set { _font = value; }
        }
    }
}
