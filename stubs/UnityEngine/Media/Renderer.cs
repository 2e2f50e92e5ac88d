// Stands in for UnityEngine.Renderer: the base of what would draw an object; it keeps whether it
// is on and where it would sort. Nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }
}
