// Stand-in for the Unity engine (not available here): UnityEngine.LayerMask; no physics here.
namespace UnityEngine
{
    public struct LayerMask
    {
    }
}
