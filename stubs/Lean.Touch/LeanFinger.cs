// Stands in for Lean Touch's LeanFinger: one finger (a touch, or the mouse while its button is held)
// as LeanTouch tracks it from frame to frame.
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        /// <summary>
        /// The touch number, or -1 for the mouse.
        /// </summary>
        internal int Index;

        /// <summary>
        /// Seconds since the finger went down.
        /// </summary>
        internal float Age;

        internal Vector2 StartScreenPosition;
        internal Vector2 LastScreenPosition;

        /// <summary>
        /// The finger went down in this frame.
        /// </summary>
        public bool Down;

        /// <summary>
        /// The finger went up in this frame.
        /// </summary>
        public bool Up;

        /// <summary>
        /// The finger went up in this frame soon after going down, near where it went down.
        /// </summary>
        public bool Tap;

        /// <summary>
        /// Where the finger is now, in screen pixels.
        /// </summary>
        public Vector2 ScreenPosition;

        /// <summary>
        /// Whether the finger is over the GUI: the stand-in draws no GUI, so this is the mark the
        /// host or the tests set on InputDevice.
        /// </summary>
        public bool IsOverGui
        {
            get { return InputDevice.OverGui; }
        }
    }
}
