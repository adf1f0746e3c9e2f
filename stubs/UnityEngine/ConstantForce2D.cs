// Stand-in for the Unity engine (not available here): UnityEngine.ConstantForce2D.
namespace UnityEngine
{
    public class ConstantForce2D : Behaviour
    {
        public Vector2 force;
    }
}
