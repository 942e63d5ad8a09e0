/*
 * Keeps this UI element, a child of a screen-space overlay canvas, next to a world object on
 * screen. Each frame the target's viewport position is converted into canvas coordinates centred
 * on the canvas, offset by distance in the chosen direction, and written to anchoredPosition.
 * SetDialog chooses the target and direction; until it or the public _object field gives a target,
 * Update does nothing. Where the result falls outside the canvas, only the coordinate still inside
 * is updated, so the element slides along that edge.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetController : MonoBehaviour {
	public Position current_set;
	public Transform _object;
	public float distance;
	Vector3 ViewportPosition;
	RectTransform CanvasRect;
	// Use this for initialization
	public void Start () {
		CanvasRect = transform.parent.GetComponent<RectTransform>();
	}
	
	public void SetDialog(GameObject target,Position stringPosition){
		// Fetched here as well as in Start, so the canvas is known even when SetDialog runs before
		// Start.
		CanvasRect = transform.parent.GetComponent<RectTransform>();
		_object = target.transform;
		current_set = stringPosition;
    }
	// Update is called once per frame
	void Update () {
        if (!_object)
        {
            return;
        }
		if (_object != null && CanvasRect.GetComponent<Canvas>().renderMode == RenderMode.ScreenSpaceOverlay) {

			ViewportPosition= Camera.main.WorldToViewportPoint (_object.position);
			Vector2 world = WorldPosition (current_set);
			// Adding half the canvas size turns centred coordinates into the range 0..size; this
			// block applies when both axes are inside the canvas.
			if (world.x + CanvasRect.sizeDelta.x/2 < CanvasRect.sizeDelta.x) {
				if (world.x + CanvasRect.sizeDelta.x/2 > 0) {
					if (world.y + CanvasRect.sizeDelta.y/2 < CanvasRect.sizeDelta.y) {
						if (world.y + CanvasRect.sizeDelta.y/2 > 0) {
							GetComponent<RectTransform>().anchoredPosition=world;
						} 
					}
				}  
			}
			// Above the top edge, x follows the target and y keeps its last value. The next block
			// does the same below the bottom edge. The two blocks after that keep x and update y
			// when the point is right or left of the canvas. When both axes are outside, no block
			// matches and the element stays put.
			if (world.x + CanvasRect.sizeDelta.x/2 < CanvasRect.sizeDelta.x) {
				if (world.x + CanvasRect.sizeDelta.x/2 > 0) {
					if (world.y + CanvasRect.sizeDelta.y/2 > CanvasRect.sizeDelta.y) {
						if (world.y + CanvasRect.sizeDelta.y/2 > 0) {
                            GetComponent<RectTransform>().anchoredPosition = new Vector2(world.x, GetComponent<RectTransform>().anchoredPosition.y);
						} 
					}
				}  
			}
			if (world.x + CanvasRect.sizeDelta.x/2 < CanvasRect.sizeDelta.x) {
				if (world.x + CanvasRect.sizeDelta.x/2 > 0) {
					if (world.y + CanvasRect.sizeDelta.y/2 < CanvasRect.sizeDelta.y) {
						if (world.y + CanvasRect.sizeDelta.y/2 < 0) {
                            GetComponent<RectTransform>().anchoredPosition = new Vector2(world.x, GetComponent<RectTransform>().anchoredPosition.y);
						} 
					}
				}  
			}
			if (world.x + CanvasRect.sizeDelta.x/2 > CanvasRect.sizeDelta.x) {
				if (world.x + CanvasRect.sizeDelta.x/2 > 0) {
					if (world.y + CanvasRect.sizeDelta.y/2 < CanvasRect.sizeDelta.y) {
						if (world.y + CanvasRect.sizeDelta.y/2 > 0) {
							GetComponent<RectTransform>().anchoredPosition= new Vector2(GetComponent<RectTransform>().anchoredPosition.x,world.y);
						} 
					}
				}  
			}
			if (world.x + CanvasRect.sizeDelta.x/2 < CanvasRect.sizeDelta.x) {
				if (world.x + CanvasRect.sizeDelta.x/2 < 0) {
					if (world.y + CanvasRect.sizeDelta.y/2 < CanvasRect.sizeDelta.y) {
						if (world.y + CanvasRect.sizeDelta.y/2 > 0) {
							GetComponent<RectTransform>().anchoredPosition= new Vector2(GetComponent<RectTransform>().anchoredPosition.x,world.y);
						} 
					}
				}  
			}




		}
	}
	Vector2 WorldPosition(Position set){
		switch(set){
		case Position.left:
			return new Vector2((ViewportPosition.x - distance) * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * 0.5f,
			                   ViewportPosition.y * CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y * 0.5f);
		case Position.right:
			// Example: with a canvas of 800x600, viewport (0.5, 0.5) and distance 0.1, right gives
			// x = 0.6 * 800 - 400 = 80 and y = 0.5 * 600 - 300 = 0.
			return new Vector2((ViewportPosition.x +distance) * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * 0.5f,
			                   ViewportPosition.y * CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y * 0.5f);
		case Position.up:
			return new Vector2(ViewportPosition.x  * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * 0.5f,
			                   (ViewportPosition.y + distance)* CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y  * 0.5f);
		case Position.down:
			return new Vector2(ViewportPosition.x * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * 0.5f,
			                   (ViewportPosition.y - distance)* CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y * 0.5f);
		// Any other Position value returns (0, 0).
		default: return new Vector2();
		}
	}

}
