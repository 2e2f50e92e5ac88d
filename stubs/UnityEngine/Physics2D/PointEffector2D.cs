// Stands in for UnityEngine.PointEffector2D: keeps its force; nothing is pushed.
namespace UnityEngine
{
    public class PointEffector2D : Behaviour
    {
        public float forceMagnitude;
    }
}
