// Stand-in for the Unity engine's UI (not available here): UnityEngine.UI.Graphic; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }
}
