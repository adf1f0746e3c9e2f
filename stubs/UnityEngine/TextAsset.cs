// Stand-in for the Unity engine (not available here): UnityEngine.TextAsset.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }
}
