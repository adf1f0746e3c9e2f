// Stand-in for DOTween's shortcut for UI images (not served by NuGet).
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // Fades the image's alpha to endValue.
        public static void DOFade(this Image target, float endValue, float duration)
        {
            DOTween.To(() => target.color.a, a => target.color = new UnityEngine.Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);
        }
    }
}
