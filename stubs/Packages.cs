// Stand-ins for asset-store packages the scripts use: NaughtyAttributes (inspector attributes, drawn
// only by that package's inspector), DG.Tweening (a scale punch), Pixelplacement (display objects)
// and StarterAssets (the player's input values). Written from the scripts' calls alone.
using System;
using System.Collections;
using UnityEngine;

namespace NaughtyAttributes
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ButtonAttribute : Attribute { public ButtonAttribute(string text = null) { } }
    public sealed class ReadOnlyAttribute : PropertyAttribute { }
    public sealed class ShowIfAttribute : PropertyAttribute { public ShowIfAttribute(string condition) { } }
    public sealed class DisableIfAttribute : PropertyAttribute { public DisableIfAttribute(string condition) { } }
}

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// Punches the scale toward scale + punch and back, vibrato times over duration seconds,
        /// fading out, and leaves it where it started.
        public static void DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
            Host.StartCoroutine(t, Punch(t, punch, duration, vibrato));

        static IEnumerator Punch(Transform t, Vector3 punch, float duration, int vibrato)
        {
            Vector3 start = t.localScale;
            for (float time = 0; time < duration; time += Time.deltaTime)
            {
                float p = time / duration;
                t.localScale = start + punch * (Mathf.Sin(p * vibrato * Mathf.PI) * (1 - p));
                yield return null;
            }
            t.localScale = start;
        }
    }
}

namespace Pixelplacement
{
    public class DisplayObject : MonoBehaviour
    {
        public void SetActive(bool value) => gameObject.SetActive(value);

        /// Shows this object and hides its sibling display objects.
        public void Solo()
        {
            if (transform.parent)
                foreach (Transform sibling in transform.parent)
                    if (sibling.GetComponent<DisplayObject>() is DisplayObject d && d != this) d.SetActive(false);
            SetActive(true);
        }
    }
}

namespace StarterAssets
{
    public class StarterAssetsInputs : MonoBehaviour
    {
        public Vector2 move, look;
    }
}
