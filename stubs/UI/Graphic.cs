// Stand-in for the engine's UI graphics (Graphic, Text, Image): a plain version written from what src/ calls.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        float fadeFrom, fadeTo, fadeTime, fadeDuration;
        bool fading, fadeUnscaled;

        // Fades the colour's alpha over the duration; a duration of 0 sets it at once.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // Unity's CrossFadeAlpha tweens the CanvasRenderer's alpha and leaves color alone;
            // this stub writes the fade into color.a instead.
            fading = duration > 0;
            if (!fading) { SetAlpha(alpha); return; }
            fadeFrom = color.a;
            fadeTo = alpha;
            fadeTime = 0;
            fadeDuration = duration;
            fadeUnscaled = ignoreTimeScale;
        }

        internal override void EngineUpdate(float dt, float unscaledDt)
        {
            if (!fading) return;
            fadeTime += fadeUnscaled ? unscaledDt : dt;
            fading = fadeTime < fadeDuration;
            SetAlpha(fading ? fadeFrom + (fadeTo - fadeFrom) * fadeTime / fadeDuration : fadeTo);
        }

        void SetAlpha(float a)
        {
            Color c = color;
            c.a = a;
            color = c;
        }
    }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }
    }
}
