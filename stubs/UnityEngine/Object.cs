// Stand-in for the Unity engine (not available here): UnityEngine.Object.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object reads as false, as in Unity.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        internal Object Copy() => (Object)MemberwiseClone();

        // Copies a GameObject with its components' fields and its children.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var copy = source.Clone();
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        // The components of type T on active objects.
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public static void Destroy(Object o)
        {
            (o as GameObject)?.Remove();
        }
    }
}
