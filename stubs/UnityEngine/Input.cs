// Stand-in for the Unity engine (not available here): UnityEngine.Input, a touch fed by Tap.
namespace UnityEngine
{
    public static class Input
    {
        internal static bool tapped;
        internal static bool down;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        // A touch that the next frame sees.
        public static void Tap()
        {
            tapped = true;
        }
    }
}
