// Stand-in for the Unity engine (not available here): an inspector attribute with no effect here.
namespace UnityEngine
{
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
