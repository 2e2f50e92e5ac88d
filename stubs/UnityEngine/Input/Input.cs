// Stands in for UnityEngine.Input: reads the frame's state of the stand-in's InputDevice. Touches
// stand in for the mouse while there are any (the first touch is the mouse), as on a touch screen.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return InputDevice.PointerPosition; }
        }

        public static int touchCount
        {
            get { return InputDevice.Touches.Length; }
        }

        /// <summary>
        /// True in the frame the button was pressed; the device has only the left button (0).
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && InputDevice.PointerDown;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return InputDevice.ButtonsDown.Contains(buttonName);
        }
    }
}
