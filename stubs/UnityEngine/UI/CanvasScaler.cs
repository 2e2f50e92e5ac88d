// Stands in for UnityEngine.UI.CanvasScaler: keeps the scale its canvas would be drawn at.
namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        public float scaleFactor = 1f;
        public float dynamicPixelsPerUnit = 1f;
    }
}
