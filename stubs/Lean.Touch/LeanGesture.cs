// Stands in for Lean Touch's LeanGesture: the frame's movement of a set of fingers.
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    public static class LeanGesture
    {
        /// <summary>
        /// How far the fingers moved on average since the last frame, in screen pixels.
        /// </summary>
        public static Vector2 GetScreenDelta(List<LeanFinger> fingers)
        {
            if (fingers.Count == 0)
            {
                return Vector2.zero;
            }
            Vector2 total = Vector2.zero;
            foreach (LeanFinger finger in fingers)
            {
                total += finger.ScreenPosition - finger.LastScreenPosition;
            }
            return total / fingers.Count;
        }

        /// <summary>
        /// How much the fingers spread apart since the last frame: their average distance from
        /// their centre now over the same a frame ago (above 1 when they spread, 1 for fewer than
        /// two fingers).
        /// </summary>
        public static float GetPinchScale(List<LeanFinger> fingers)
        {
            if (fingers.Count < 2)
            {
                return 1f;
            }
            Vector2 center = Vector2.zero;
            Vector2 lastCenter = Vector2.zero;
            foreach (LeanFinger finger in fingers)
            {
                center += finger.ScreenPosition;
                lastCenter += finger.LastScreenPosition;
            }
            center /= fingers.Count;
            lastCenter /= fingers.Count;
            float distance = 0f;
            float lastDistance = 0f;
            foreach (LeanFinger finger in fingers)
            {
                distance += (finger.ScreenPosition - center).magnitude;
                lastDistance += (finger.LastScreenPosition - lastCenter).magnitude;
            }
            return lastDistance > 0f ? distance / lastDistance : 1f;
        }
    }
}
