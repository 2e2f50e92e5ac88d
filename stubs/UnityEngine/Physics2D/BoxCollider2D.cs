// Stands in for UnityEngine.BoxCollider2D: an axis-aligned box of size (scaled by the object's
// world scale) around its object's world position.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 WorldHalfSize
        {
            get
            {
                Vector2 scale = AbsScale(transform);
                return new Vector2(size.x * scale.x * 0.5f, size.y * scale.y * 0.5f);
            }
        }
    }
}
