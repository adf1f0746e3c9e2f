// Stand-in for the Unity engine (not available here): UnityEngine.WaitForSeconds, in scaled time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
