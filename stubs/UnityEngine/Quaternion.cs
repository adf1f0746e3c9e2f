// Stand-in for the Unity engine (not available here): UnityEngine.Quaternion; nothing rotates here.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}
