// Stands in for Lean Touch's LeanTouch: at the start of each frame it turns the stand-in's input
// device into fingers (every touch, or else the mouse while its button is held) and, while there is
// any finger (those lifted in this frame included), raises OnGesture with them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    public static class LeanTouch
    {
        /// <summary>
        /// A finger lifted within this many seconds of going down is a tap...
        /// </summary>
        private const float TapThreshold = 0.2f;

        /// <summary>
        /// ...if it moved less than this many pixels.
        /// </summary>
        private const float SwipeThreshold = 50f;

        private static List<LeanFinger> _fingers = new List<LeanFinger>();

        public static Action<List<LeanFinger>> OnGesture;

        static LeanTouch()
        {
            InputDevice.FrameUpdated += UpdateFingers;
            InputDevice.Cleared += () => _fingers = new List<LeanFinger>();
        }

        private static void UpdateFingers()
        {
            _fingers.RemoveAll(f => f.Up);

            var points = new Dictionary<int, Vector2>();
            if (InputDevice.Touches.Length > 0)
            {
                for (int i = 0; i < InputDevice.Touches.Length; i++)
                {
                    points[i] = InputDevice.Touches[i];
                }
            }
            else if (InputDevice.MouseHeld)
            {
                points[-1] = InputDevice.MousePosition;
            }

            foreach (LeanFinger finger in _fingers)
            {
                finger.Down = false;
                finger.LastScreenPosition = finger.ScreenPosition;
                finger.Age += Time.unscaledDeltaTime;
                Vector2 position;
                if (points.TryGetValue(finger.Index, out position))
                {
                    finger.ScreenPosition = position;
                    points.Remove(finger.Index);
                }
                else
                {
                    finger.Up = true;
                    finger.Tap = finger.Age <= TapThreshold && (finger.ScreenPosition - finger.StartScreenPosition).magnitude < SwipeThreshold;
                }
            }

            foreach (var point in points)
            {
                _fingers.Add(new LeanFinger
                {
                    Index = point.Key,
                    Down = true,
                    StartScreenPosition = point.Value,
                    LastScreenPosition = point.Value,
                    ScreenPosition = point.Value
                });
            }

            if (_fingers.Count > 0 && OnGesture != null)
            {
                OnGesture(new List<LeanFinger>(_fingers));
            }
        }
    }
}
