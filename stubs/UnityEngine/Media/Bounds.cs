// Stands in for UnityEngine.Bounds: an axis-aligned box; the game reads only its size.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 size;
    }
}
