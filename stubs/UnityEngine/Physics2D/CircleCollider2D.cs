// Stands in for UnityEngine.CircleCollider2D: a circle of radius (scaled by the larger of the
// object's world x and y scale) around its object's world position.
using System;

namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float WorldRadius
        {
            get
            {
                Vector2 scale = AbsScale(transform);
                return radius * Math.Max(scale.x, scale.y);
            }
        }
    }
}
