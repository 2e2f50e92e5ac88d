// Stands in for UnityEngine.SpriteRenderer: keeps its sprite and tint; nothing is drawn, so the
// sprite takes no room and its bounds are a point at the object.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;

        private Sprite _sprite;

        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; }
        }

        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }
}
