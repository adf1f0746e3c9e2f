// Stand-in for the Unity engine (not available here): UnityEngine.Collider2D.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }
}
