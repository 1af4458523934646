// Stands in for Unity's UI and TextMesh Pro: plain components that hold what the scripts set. Nothing
// is drawn.
using System.Collections;
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;

        /// <summary>Fades color to the target over duration seconds of game time; the alpha too only with useAlpha.</summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            if (!useAlpha)
            {
                targetColor.a = color.a;
            }
            StartCoroutine(Fade(color, targetColor, duration));
        }

        private IEnumerator Fade(Color from, Color to, float duration)
        {
            for (float time = 0; time < duration; time += Time.deltaTime)
            {
                color = Color.Lerp(from, to, time / duration);
                yield return null;
            }
            color = to;
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}
