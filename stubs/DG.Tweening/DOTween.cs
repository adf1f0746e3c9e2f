// Stand-in for DOTween (not served by NuGet): a value moves in a straight line from where it is
// to endValue over duration seconds of the engine's frames.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static void To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            Engine.Start(null, Tween(getter, setter, endValue, duration));
        }

        static IEnumerator Tween(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float start = getter();
            float elapsed = 0;
            while (elapsed < duration)
            {
                yield return null;
                elapsed += Time.deltaTime;
                setter(start + (endValue - start) * Math.Min(1f, elapsed / duration));
            }
        }
    }
}
