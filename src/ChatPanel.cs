/*
 * Keeps a speech bubble next to a target object. SetDialog binds the text and target, shrinks the
 * parent canvas and schedules that canvas for destruction. FixedUpdate then repositions the bubble
 * each physics step according to the canvas render mode. An overlay canvas is placed in screen
 * space from the target's viewport position. A world-space canvas is offset in world units and
 * turned toward the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatPanel : MonoBehaviour
{
    public string Text;
    public PositionSet current_set;
    public Transform _object;
    public float distance;
    Vector3 ViewportPosition;
    RectTransform CanvasRect;
    public Text _text;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void SetDialog(string story, GameObject target, PositionSet stringPosition, int DestoryTime)
    {
        // The panel's parent must be the canvas, and that canvas object is what gets destroyed
        // after DestoryTime seconds.
        CanvasRect = transform.parent.GetComponent<RectTransform>();
        CanvasRect.localScale = new Vector3(0.006f, 0.006f, 0.006f);
        _text.text = story;
        _object = target.transform;
        current_set = stringPosition;
        Destroy(CanvasRect.gameObject, DestoryTime);
    }

    private void FixedUpdate()
    {
        if (_object != null)
        {
            // Any render mode other than these two leaves the bubble where it is.
            if (CanvasRect.GetComponent<Canvas>().renderMode == RenderMode.ScreenSpaceOverlay)
            {
                ViewportPosition = Camera.main.WorldToViewportPoint(_object.position);
                Vector2 WorldObject_ScreenPosition = WorldPosition(current_set);
                GetComponent<RectTransform>().anchoredPosition = WorldObject_ScreenPosition;
            }else if(CanvasRect.GetComponent<Canvas>().renderMode == RenderMode.WorldSpace)
            {
                CanvasRect.position = this.Position(current_set);

                // The canvas is turned to face the camera so the text is readable from the camera.
                CanvasRect.transform.LookAt(Camera.main.transform);

            }
        }
    }

    /// <summary>
    /// Here distance is in world units along the x or y axis.
    /// </summary>
    Vector3 Position(PositionSet set)
    {
        switch (set)
        {
            case PositionSet.left:
                return new Vector3(_object.position.x - distance, _object.position.y, _object.position.z);
            case PositionSet.right:
                return new Vector3(_object.position.x + distance, _object.position.y, _object.position.z );
            case PositionSet.up:
                return new Vector3(_object.position.x, _object.position.y + distance, _object.position.z);
            case PositionSet.down:
                return new Vector3(_object.position.x, _object.position.y -distance, _object.position.z  );
            default:
                // Vector2.zero converts to the world origin for any other set value.
                return Vector2.zero;

        }
    }
    /// <summary>
    /// Here distance is a fraction of the viewport. Subtracting half the canvas size moves the
    /// origin from the bottom-left to the centre. For example, viewport x 0.5, distance 0.1 and
    /// width 800 give 0.6·800 − 400 = 80.
    /// </summary>
    Vector2 WorldPosition(PositionSet set)
    {
        switch (set)
        {
            case PositionSet.left:
                return new Vector2(((ViewportPosition.x - distance) * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f), (ViewportPosition.y) * CanvasRect.sizeDelta.y - (CanvasRect.sizeDelta.y * 0.5f));
            case PositionSet.right:
                return new Vector2(((ViewportPosition.x + distance) * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f), (ViewportPosition.y) * CanvasRect.sizeDelta.y - (CanvasRect.sizeDelta.y * 0.5f));
            case PositionSet.up:
                return new Vector2((ViewportPosition.x) * CanvasRect.sizeDelta.x - (CanvasRect.sizeDelta.x * 0.5f), ((ViewportPosition.y + distance) * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f));
            case PositionSet.down:
                return new Vector2((ViewportPosition.x) * CanvasRect.sizeDelta.x - (CanvasRect.sizeDelta.x * 0.5f), ((ViewportPosition.y - distance) * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f));
            default:
                return Vector2.zero;

        }
    }
}
