// Part of the stand-in for the Unity engine: one running coroutine and what it waits for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator root;
        public Stack<IEnumerator> stack = new Stack<IEnumerator>();
        public Func<bool> wait;
    }
}
