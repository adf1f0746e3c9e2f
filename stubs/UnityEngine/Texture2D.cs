// Stand-in for the Unity engine (not available here): UnityEngine.Texture2D.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        public byte[] bytes;
    }
}
