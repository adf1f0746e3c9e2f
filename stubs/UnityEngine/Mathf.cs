// Stand-in for the Unity engine (not available here): UnityEngine.Mathf.
namespace UnityEngine
{
    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)System.Math.Round(f);
        }
    }
}
