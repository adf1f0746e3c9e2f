// Stand-in for the Unity engine (not available here): UnityEngine.Sprite.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
