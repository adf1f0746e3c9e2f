// Stand-in for the Unity engine (not available here): UnityEngine.Time, advanced by Engine.Frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = 1f / 60f;
        public static float timeScale = 1f;
        public static float time;
    }
}
