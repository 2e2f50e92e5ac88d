// Stands in for UnityEngine.Physics2D: overlap queries over the live colliders, and each fixed step
// (Engine.FixedStep) the 2D world's own work: a Rigidbody2D's velocity moves its object, and
// OnTriggerEnter2D/Stay2D/Exit2D go to both objects of each overlapping pair of active, enabled
// colliders where one is a trigger and one has a Rigidbody2D (on its object or a parent).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Physics2D
    {
        private static HashSet<(Collider2D, Collider2D)> _touching = new HashSet<(Collider2D, Collider2D)>(new PairComparer());

        /// <summary>
        /// The collider overlapping the point on the layers of the mask; of several, the one with
        /// the lowest z.
        /// </summary>
        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            Collider2D found = null;
            foreach (Collider2D collider in LiveColliders())
            {
                if (OnLayers(collider, layerMask) && collider.OverlapsPoint(point))
                {
                    if (found == null || collider.transform.position.z < found.transform.position.z)
                    {
                        found = collider;
                    }
                }
            }
            return found;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            var found = new List<Collider2D>();
            foreach (Collider2D collider in LiveColliders())
            {
                if (OnLayers(collider, layerMask) && collider.OverlapsCircle(point, radius))
                {
                    found.Add(collider);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Writes the colliders overlapping the circle into results, at most its length, and
        /// returns how many it wrote.
        /// </summary>
        public static int OverlapCircleNonAlloc(Vector2 point, float radius, Collider2D[] results, int layerMask)
        {
            int count = 0;
            foreach (Collider2D collider in LiveColliders())
            {
                if (count >= results.Length)
                {
                    break;
                }
                if (OnLayers(collider, layerMask) && collider.OverlapsCircle(point, radius))
                {
                    results[count++] = collider;
                }
            }
            return count;
        }

        /// <summary>
        /// Joins the fixed step; called by every collider and body made, so the world runs once
        /// there is anything in it.
        /// </summary>
        internal static void Hook()
        {
            Engine.FixedStep -= FixedStep;
            Engine.FixedStep += FixedStep;
        }

        internal static bool IsLive(Collider2D collider)
        {
            return collider != null && collider.enabled && collider.gameObject.activeInHierarchy;
        }

        internal static List<Collider2D> LiveColliders()
        {
            var live = new List<Collider2D>();
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>())
            {
                if (IsLive(collider))
                {
                    live.Add(collider);
                }
            }
            return live;
        }

        private static bool OnLayers(Collider2D collider, int layerMask)
        {
            return (layerMask & (1 << collider.gameObject.layer)) != 0;
        }

        private static void FixedStep()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                if (body != null && body.gameObject.activeInHierarchy && body.velocity != Vector2.zero)
                {
                    body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
                }
            }

            List<Collider2D> live = LiveColliders();
            var bodies = new Dictionary<Collider2D, Rigidbody2D>(ReferenceEqualityComparer.Instance);
            foreach (Collider2D collider in live)
            {
                bodies[collider] = collider.GetComponentInParent<Rigidbody2D>();
            }

            var touching = new HashSet<(Collider2D, Collider2D)>(new PairComparer());
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i];
                    Collider2D b = live[j];
                    Rigidbody2D bodyA = bodies[a];
                    Rigidbody2D bodyB = bodies[b];
                    if ((a.isTrigger || b.isTrigger) && (bodyA != null || bodyB != null) && !ReferenceEquals(bodyA, bodyB) && a.Overlaps(b))
                    {
                        touching.Add((a, b));
                    }
                }
            }

            var messages = new List<(string, Collider2D, Collider2D)>();
            foreach (var pair in touching)
            {
                messages.Add((_touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D", pair.Item1, pair.Item2));
            }
            foreach (var pair in _touching)
            {
                if (!touching.Contains(pair))
                {
                    messages.Add(("OnTriggerExit2D", pair.Item1, pair.Item2));
                }
            }
            _touching = touching;

            foreach (var (message, a, b) in messages)
            {
                Send(message, a, b);
                Send(message, b, a);
            }
        }

        /// <summary>
        /// Sends the message to the collider's object, and to its body's object when that is
        /// another one, with the other collider as the argument.
        /// </summary>
        private static void Send(string message, Collider2D to, Collider2D other)
        {
            if (to == null || other == null)
            {
                return;
            }
            to.gameObject.SendMessage(message, other);
            Rigidbody2D body = to.GetComponentInParent<Rigidbody2D>();
            if (body != null && to != null && !ReferenceEquals(body.gameObject, to.gameObject))
            {
                body.gameObject.SendMessage(message, other);
            }
        }

        /// <summary>
        /// A pair is the same pair in either order.
        /// </summary>
        private class PairComparer : IEqualityComparer<(Collider2D, Collider2D)>
        {
            public bool Equals((Collider2D, Collider2D) x, (Collider2D, Collider2D) y)
            {
                return (ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2))
                    || (ReferenceEquals(x.Item1, y.Item2) && ReferenceEquals(x.Item2, y.Item1));
            }

            public int GetHashCode((Collider2D, Collider2D) pair)
            {
                return RuntimeHelpers.GetHashCode(pair.Item1) ^ RuntimeHelpers.GetHashCode(pair.Item2);
            }
        }
    }
}
