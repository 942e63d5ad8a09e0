using UnityEngine;

/// <summary>
/// Marker group. Holds a series of child markers.
/// </summary>
[RequireComponent(typeof(RectTransform))]
[AddComponentMenu("MiniMap/Marker Group")]
public class MarkerGroup : MonoBehaviour {

    private RectTransform _rectTransform;
    /// <summary>
    /// Get marker group rect 
    /// </summary>
    public RectTransform MarkerGroupRect{
        get{
            // RequireComponent guarantees a RectTransform, so this lookup succeeds once and is
            // cached.
            if(!_rectTransform) {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }

}
