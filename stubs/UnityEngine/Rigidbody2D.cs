// Stand-in for the Unity engine (not available here): UnityEngine.Rigidbody2D, holding its state;
// there is no physics simulation here.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
    }
}
