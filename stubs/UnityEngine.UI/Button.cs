// Stand-in for the Unity engine's UI (not available here): UnityEngine.UI.Button; the example's
// click command plays its onClick.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Graphic targetGraphic;
    }
}
