using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inner map script. Contains additional methods for main map.
/// </summary>
[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;
    public RectTransform InnerMapRect{
        get{
            // Looked up once and cached for later calls.
            if (!_innerMapRect )
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }

    /// <summary>
    /// Get the map radius from the smaller half-extent of the map rect.
    /// </summary>
	public float getMapRadius()
    {
        Vector3[] corners = new Vector3[4];
        InnerMapRect.GetLocalCorners(corners);
        float radius;
        // corners[0] is the bottom-left corner, so with a centred pivot these are the half-width
        // and half-height. A 200x100 rect gives radius 50.
        if(Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
        {
            radius = Mathf.Abs(corners[0].x);
        }
        else
        {
            radius = Mathf.Abs(corners[0].y);
        }

        return radius;
    }

}
