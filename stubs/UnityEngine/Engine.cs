// Stand-in for the Unity player's main loop (the engine is not available here): it keeps the
// scene's objects and coroutines and runs frames of 1/60 s. The example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        // Start before a component's first Update, then FixedUpdate and Update, then the
        // coroutines that were waiting before this frame began.
        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Input.down = Input.tapped;
            Input.tapped = false;
            var due = routines.ToArray();
            foreach (var c in Live())
            {
                if (!c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            foreach (var c in Live())
                Call(c, "FixedUpdate");
            foreach (var c in Live())
                Call(c, "Update");
            foreach (var r in due)
            {
                if (routines.Contains(r) && r.wait())
                    Advance(r);
            }
            Input.down = false;
        }

        // Every active object that the app's focus reaches, as when the player returns to the app.
        public static void Focus()
        {
            foreach (var c in Live())
                Call(c, "OnApplicationFocus", true);
        }

        // Clears the scene, the coroutines, time and input, for the tests.
        public static void Reset()
        {
            DestroyScene();
            routines.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.tapped = false;
        }

        // Destroys every root object, and with it its children.
        internal static void DestroyScene()
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null)
                    go.Remove();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToArray().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>().Where(c => c.awoken && !c.destroyed);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, root = routine };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                if (r.owner != null && !r.owner.gameObject.activeInHierarchy)
                    break;
                var top = r.stack.Peek();
                if (!top.MoveNext())
                {
                    r.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator inner)
                {
                    r.stack.Push(inner);
                    continue;
                }
                r.wait = WaitFor(top.Current);
                return;
            }
            routines.Remove(r);
        }

        static Func<bool> WaitFor(object instruction)
        {
            if (instruction is WaitForSeconds w)
            {
                var end = Time.time + w.seconds - 0.0001f;
                return () => Time.time >= end;
            }
            if (instruction is WWW www)
                return () => www.isDone;
            if (instruction is AsyncOperation operation)
                return () => operation.isDone;
            return () => true;
        }

        // Lifecycle methods and messages are found by name, private ones too.
        internal static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return;
            var ps = m.GetParameters();
            var values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                if (i >= args.Length)
                    values[i] = ps[i].DefaultValue;
                else if (args[i] == null || ps[i].ParameterType.IsInstanceOfType(args[i]))
                    values[i] = args[i];
                else
                    values[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
            }
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, values, null);
        }
    }
}
