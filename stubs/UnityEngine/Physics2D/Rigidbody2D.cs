// Stands in for UnityEngine.Rigidbody2D: its velocity moves its object each fixed step, and its
// colliders take part in trigger messages (Physics2D).
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Rigidbody2D()
        {
            Physics2D.Hook();
        }
    }
}
