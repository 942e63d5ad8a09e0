// Stand-in for the engine's Canvas and CanvasGroup: a plain version written from what src/ calls.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, WorldSpace }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
