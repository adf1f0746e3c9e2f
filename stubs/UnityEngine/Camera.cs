// Stand-in for the Unity engine (not available here): UnityEngine.Camera; nothing is drawn here.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float aspect;

        // The camera of the active object tagged "MainCamera".
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }
}
