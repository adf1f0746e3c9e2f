// Stand-in for the Unity engine (not available here): UnityEngine.GameObject.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Components get Awake when their object first becomes active in the hierarchy.
        public void SetActive(bool value)
        {
            active = value;
            Wake();
        }

        void Wake()
        {
            if (!activeInHierarchy)
                return;
            foreach (var c in components.ToArray())
            {
                if (!c.awoken)
                {
                    c.awoken = true;
                    Engine.Call(c, "Awake");
                }
            }
            foreach (var child in transform.children.ToArray())
                child.gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (transform != null)
                Wake();
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name on every component that has one.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                Engine.Call(c, methodName, value == null ? new object[0] : new[] { value });
        }

        /// <summary>
        /// Only the whole name is matched here; Unity's Find also reads a name containing "/" as a
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        internal GameObject Clone()
        {
            var copy = new GameObject(name) { tag = tag, active = false };
            copy.components.Clear();
            foreach (var c in components)
            {
                var k = (Component)c.Copy();
                k.gameObject = copy;
                k.awoken = k.started = false;
                copy.components.Add(k);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.parent = null;
            copy.transform.children = new List<Transform>();
            foreach (var child in transform.children)
            {
                var k = child.gameObject.Clone();
                k.transform.parent = copy.transform;
                copy.transform.children.Add(k.transform);
            }
            return copy;
        }

        /// <summary>
        /// Destruction takes effect at once here, whereas Unity's Destroy waits until after the
        /// current frame's Update loop.
        /// </summary>
        internal void Remove()
        {
            foreach (var child in transform.children.ToArray())
                child.gameObject.Remove();
            destroyed = true;
            transform.parent?.children.Remove(transform);
            Engine.objects.Remove(this);
            Engine.routines.RemoveAll(r => r.owner != null && r.owner.gameObject == this);
            foreach (var c in components)
            {
                c.destroyed = true;
                if (c.awoken)
                    Engine.Call(c, "OnDestroy");
            }
        }
    }
}
