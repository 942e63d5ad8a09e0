using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map arrow. Requieres Image component with arrow sprite attached.
/// <code>MapArrow.rotate(new quaterion)</code>
/// </summary>
[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
    private RectTransform _arrowRect;
    /// <summary>
    /// Get arrow rect.
    /// </summary>
    public RectTransform ArrowRect{
        get{
            // Fetched once; when no RectTransform exists it logs an error and returns null instead
            // of throwing.
            if (_arrowRect == null)
            {
                _arrowRect = GetComponent<RectTransform>();
                if (_arrowRect==null)
                {
                    Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
                }
            }
            return _arrowRect;
        }
    }

    /// <summary>
    /// Rotate map arrow.
    /// </summary>
    /// <param name="quat">Rotation quaternion.</param>
    public void rotate(Quaternion quat)
    {
        // Sets world rotation, so any parent rotation is overridden, not added to.
        ArrowRect.rotation = quat;
    }
}
