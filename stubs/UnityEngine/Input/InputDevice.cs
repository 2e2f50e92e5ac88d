// The stand-in's own input device (not a Unity API): the host and the tests set the mouse, the
// touches, the buttons and the over-GUI mark here. At the start of each frame (Engine.BeforeFrame)
// the state set so far becomes the frame's state, which Input and Lean Touch read, so a press shows
// as "down" and a release as "up" for one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class InputDevice
    {
        // As set by the host or tests, for the next frame.
        private static Vector2 _mousePosition;
        private static bool _mousePressed;
        private static Vector2[] _touches = new Vector2[0];
        private static HashSet<string> _buttons = new HashSet<string>();

        /// <summary>
        /// When true, every finger counts as over the GUI (LeanFinger.IsOverGui).
        /// </summary>
        public static bool OverGui;

        static InputDevice()
        {
            Engine.BeforeFrame += BeginFrame;
        }

        // The frame's state, read by Input and Lean Touch.
        internal static Vector2 PointerPosition { get; private set; }
        internal static bool PointerHeld { get; private set; }
        internal static bool PointerDown { get; private set; }
        internal static Vector2[] Touches { get; private set; } = new Vector2[0];
        internal static Vector2 MousePosition { get; private set; }
        internal static bool MouseHeld { get; private set; }
        internal static HashSet<string> ButtonsDown { get; private set; } = new HashSet<string>();

        /// <summary>
        /// Raised at the start of each frame once the frame's state is set.
        /// </summary>
        internal static event Action FrameUpdated;

        /// <summary>
        /// Raised by Reset.
        /// </summary>
        internal static event Action Cleared;

        /// <summary>
        /// Moves the mouse to a screen point (pixels) and holds or releases its left button.
        /// </summary>
        public static void SetMouse(Vector2 position, bool pressed)
        {
            _mousePosition = position;
            _mousePressed = pressed;
        }

        /// <summary>
        /// The screen points (pixels) of the fingers now on the screen, in finger order; none
        /// lifts them all.
        /// </summary>
        public static void SetTouches(params Vector2[] positions)
        {
            _touches = (Vector2[])positions.Clone();
        }

        /// <summary>
        /// Presses a virtual button (e.g. "Cancel"): Input.GetButtonDown is true for it in the
        /// next frame.
        /// </summary>
        public static void PressButton(string name)
        {
            _buttons.Add(name);
        }

        /// <summary>
        /// Lifts everything: no mouse button, no touches, no buttons, not over the GUI.
        /// </summary>
        public static void Reset()
        {
            _mousePosition = Vector2.zero;
            _mousePressed = false;
            _touches = new Vector2[0];
            _buttons = new HashSet<string>();
            OverGui = false;
            PointerPosition = Vector2.zero;
            PointerHeld = false;
            PointerDown = false;
            Touches = new Vector2[0];
            MousePosition = Vector2.zero;
            MouseHeld = false;
            ButtonsDown = new HashSet<string>();
            Cleared?.Invoke();
        }

        private static void BeginFrame()
        {
            bool wasHeld = PointerHeld;
            Touches = _touches;
            MousePosition = _mousePosition;
            MouseHeld = _mousePressed;
            // Touches stand in for the mouse while there are any, as on a touch screen.
            PointerHeld = Touches.Length > 0 || MouseHeld;
            PointerPosition = Touches.Length > 0 ? Touches[0] : MousePosition;
            PointerDown = PointerHeld && !wasHeld;
            ButtonsDown = _buttons;
            _buttons = new HashSet<string>();
            FrameUpdated?.Invoke();
        }
    }
}
