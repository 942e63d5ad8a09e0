/*
 * Handles dragging of one car tile in a 2D parking puzzle. Mouse down hides any visible
 * Level16_Parking swipe hints and records the pointer. Drag sets the Rigidbody2D velocity to the
 * pointer offset along the tile's single axis, and mouse up makes the body kinematic again. The
 * first release of a vertical tile shows a horizontal hint, choosing the Diff or Easy version by
 * the parity of UserPrefs.restartedCarPuzzle.
 */
using UnityEngine;

public class MoveCarPuzzle_Level16 : MonoBehaviour {
	public bool isHorizontal;
	public bool isReached;
	Rigidbody2D rigit;
	Vector3 initPos;
	void Start () {
		rigit = GetComponent<Rigidbody2D>();
	}
	public void ImageMouseDown(){
		#region TUKTUK
		if(FindObjectOfType<Level16_Parking>().DiffSwipeTutHorizontal.activeInHierarchy)
			FindObjectOfType<Level16_Parking>().DiffSwipeTutHorizontal.SetActive(false);
		if(FindObjectOfType<Level16_Parking>().DiffSwipeTutVertical.activeInHierarchy)
			FindObjectOfType<Level16_Parking>().DiffSwipeTutVertical.SetActive(false);
		if(FindObjectOfType<Level16_Parking>().EasySwipeTutHorizontal.activeInHierarchy)
			FindObjectOfType<Level16_Parking>().EasySwipeTutHorizontal.SetActive(false);
		if(FindObjectOfType<Level16_Parking>().EasySwipeTutVertical.activeInHierarchy)
			FindObjectOfType<Level16_Parking>().EasySwipeTutVertical.SetActive(false);
		#endregion
		// The body is non-kinematic only while held, so physics moves it only during a drag.
		if(!isReached){
			rigit.isKinematic = false;
			initPos = Input.mousePosition;
		}
	}
	
	public void ImageMouseDrag()	{
		if(!isReached){
			// Velocity equals the pixel offset from the press point. For example, dragging 40 px
			// right gives (40,0) on a horizontal tile, so speed grows with distance.
			Vector3 distance = Input.mousePosition - initPos;
			if(isHorizontal)
				rigit.velocity = new Vector2(distance.x,0f);
			else
				rigit.velocity = new Vector2(0f,distance.y);
		}
		#region TUKTUK
	}
	public void ImageMouseUp(){
		if(!isReached){
			rigit.isKinematic = true;
			if(!isHorizontal && !FindObjectOfType<Level16_Parking>().horizontalTut){
				FindObjectOfType<Level16_Parking>().horizontalTut =true;
				// An even count shows the Diff hint and an odd count shows the Easy one.
				if(UserPrefs.restartedCarPuzzle%2 == 0 )
					FindObjectOfType<Level16_Parking>().DiffSwipeTutHorizontal.SetActive(true);
				else
					FindObjectOfType<Level16_Parking>().EasySwipeTutHorizontal.SetActive(true);
			}
		#endregion
		}
	}
}
