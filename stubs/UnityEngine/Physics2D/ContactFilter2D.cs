// Stands in for UnityEngine.ContactFilter2D: the layer filter of a collider overlap query.
namespace UnityEngine
{
    public struct ContactFilter2D
    {
        public bool useLayerMask;
        public LayerMask layerMask;

        internal bool Accepts(Collider2D collider)
        {
            return !useLayerMask || (layerMask.value & (1 << collider.gameObject.layer)) != 0;
        }
    }
}
