// Stand-in for the Unity engine (not available here): UnityEngine.AudioClip.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
