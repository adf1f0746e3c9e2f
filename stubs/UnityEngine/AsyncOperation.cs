// Stand-in for the Unity engine (not available here): UnityEngine.AsyncOperation; scenes load at
// once here, so it is always done.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone = true;
    }
}
