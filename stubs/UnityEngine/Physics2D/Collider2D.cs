// Stands in for UnityEngine.Collider2D: a 2D collider on its object's layer. The base class has no
// area of its own (a point at its object); CircleCollider2D and BoxCollider2D give it one.
// Overlaps are worked out in world space, axis-aligned, from the transform's position and scale.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Collider2D()
        {
            Physics2D.Hook();
        }

        /// <summary>
        /// Fills results with the colliders overlapping this one that pass the filter, and returns
        /// how many it wrote.
        /// </summary>
        public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results)
        {
            int count = 0;
            if (!Physics2D.IsLive(this))
            {
                return 0;
            }
            foreach (Collider2D other in Physics2D.LiveColliders())
            {
                if (count >= results.Length)
                {
                    break;
                }
                if (!ReferenceEquals(other, this) && contactFilter.Accepts(other) && Overlaps(other))
                {
                    results[count++] = other;
                }
            }
            return count;
        }

        /// <summary>
        /// The world centre of the collider.
        /// </summary>
        internal Vector2 WorldCenter
        {
            get { return transform.position; }
        }

        /// <summary>
        /// The world radius of a circle collider; a negative value means the collider is a box.
        /// </summary>
        internal virtual float WorldRadius
        {
            get { return -1f; }
        }

        /// <summary>
        /// The world half size of a box collider.
        /// </summary>
        internal virtual Vector2 WorldHalfSize
        {
            get { return Vector2.zero; }
        }

        internal bool OverlapsPoint(Vector2 point)
        {
            return OverlapsCircle(point, 0f);
        }

        internal bool OverlapsCircle(Vector2 center, float radius)
        {
            Vector2 own = WorldCenter;
            float ownRadius = WorldRadius;
            if (ownRadius >= 0f)
            {
                float reach = ownRadius + radius;
                return (center - own).sqrMagnitude <= reach * reach;
            }
            Vector2 half = WorldHalfSize;
            float nearestX = Mathf.Clamp(center.x, own.x - half.x, own.x + half.x);
            float nearestY = Mathf.Clamp(center.y, own.y - half.y, own.y + half.y);
            float dx = center.x - nearestX;
            float dy = center.y - nearestY;
            return dx * dx + dy * dy <= radius * radius;
        }

        internal bool Overlaps(Collider2D other)
        {
            float otherRadius = other.WorldRadius;
            if (otherRadius >= 0f)
            {
                return OverlapsCircle(other.WorldCenter, otherRadius);
            }
            if (WorldRadius >= 0f)
            {
                return other.OverlapsCircle(WorldCenter, WorldRadius);
            }
            Vector2 a = WorldCenter;
            Vector2 b = other.WorldCenter;
            Vector2 ha = WorldHalfSize;
            Vector2 hb = other.WorldHalfSize;
            return Math.Abs(a.x - b.x) <= ha.x + hb.x && Math.Abs(a.y - b.y) <= ha.y + hb.y;
        }

        internal static Vector2 AbsScale(Transform t)
        {
            Vector3 scale = t.lossyScale;
            return new Vector2(Math.Abs(scale.x), Math.Abs(scale.y));
        }
    }
}
