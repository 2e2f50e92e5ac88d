// Stands in for UnityEngine.SpriteRenderer: keeps its tint; it has no sprite (no art) and nothing is
// drawn, so its bounds have no size.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;

        public Sprite sprite { get; }

        public Bounds bounds
        {
            get { return new Bounds(); }
        }
    }
}
