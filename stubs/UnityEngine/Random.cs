// Stand-in for the Unity engine (not available here): UnityEngine.Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        // The maximum is exclusive.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
