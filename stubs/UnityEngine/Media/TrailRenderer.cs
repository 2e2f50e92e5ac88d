// Stands in for UnityEngine.TrailRenderer: the trail its object leaves, as points. A point is
// added where the object has moved at least minVertexDistance from the last one, and points older
// than time seconds fall away; the trail is brought up to date whenever it is read. Nothing is
// drawn.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        // Each trail's points (position, time added), held outside the component so that a copy
        // made by Instantiate starts a trail of its own.
        private static ConditionalWeakTable<TrailRenderer, List<(Vector3, float)>> _trails = new ConditionalWeakTable<TrailRenderer, List<(Vector3, float)>>();

        public float time = 5f;
        public float minVertexDistance = 0.1f;

        public int positionCount
        {
            get { return Follow().Count; }
        }

        /// <summary>
        /// Removes every point of the trail.
        /// </summary>
        public void Clear()
        {
            _trails.GetOrCreateValue(this).Clear();
        }

        private List<(Vector3, float)> Follow()
        {
            List<(Vector3, float)> points = _trails.GetOrCreateValue(this);
            while (points.Count > 0 && Time.time - points[0].Item2 > time)
            {
                points.RemoveAt(0);
            }
            Vector3 position = transform.position;
            if (points.Count == 0 || (position - points[points.Count - 1].Item1).magnitude >= minVertexDistance)
            {
                points.Add((position, Time.time));
            }
            return points;
        }
    }
}
