// Stand-in for the Unity engine (not available here): UnityEngine.SpriteRenderer.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
