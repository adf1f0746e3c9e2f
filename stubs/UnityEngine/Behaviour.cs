// Stand-in for the Unity engine (not available here): UnityEngine.Behaviour.
namespace UnityEngine
{
    public class Behaviour : Component
    {
    }
}
