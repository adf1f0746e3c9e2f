// Stand-in for the Unity engine's UI (not available here): UnityEngine.UI.RawImage.
namespace UnityEngine.UI
{
    public class RawImage : Graphic
    {
        public Texture2D texture;
    }
}
