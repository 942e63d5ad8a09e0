/*
 * Moves this object along a fixed five-point route in local coordinates at 80 units per second.
 * The next target is chosen from the current position. On reaching y 237 with x at -330 or less,
 * the object jumps to (67, -63) and deactivates itself.
 */
using UnityEngine;

public class particle_move_along : MonoBehaviour {

	public Vector2 aPosition1 = new Vector2(67 ,200);
	
	public Vector2 aPosition2 = new Vector2(-67, 200);
	
	public Vector2 aPosition3 = new Vector2(-67, 331);
	
	public Vector2 aPosition4 = new Vector2(-330, 331); 
	
	public Vector2 aPosition5 = new Vector2(-330, 237);
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Calling OnEnable here makes the stepping run every frame, as well as once on activation.
		OnEnable();
		
	}
	
	void OnEnable()
	{
		
		Debug.Log("ACTIVE");
		
		// The checks split positions by region: below y 200 it heads to point 1, then left to x
		// -67, up to y 331, left to x -330, and finally down to y 237.
		if (transform.localPosition.y < 200)
		{
			transform.localPosition = Vector2.MoveTowards(transform.localPosition, aPosition1, 80 * Time.deltaTime);
		}
		
		
		
		else if (transform.localPosition.x > -67)
		{
			transform.localPosition = Vector2.MoveTowards(transform.localPosition, aPosition2, 80 * Time.deltaTime);
		}
		
		else if (transform.localPosition.y < 331 && transform.localPosition.x > -330)
		{
			transform.localPosition = Vector2.MoveTowards(transform.localPosition, aPosition3, 80 * Time.deltaTime);
		}
		
		else if (transform.localPosition.x > -330)
		{
			transform.localPosition = Vector2.MoveTowards(transform.localPosition, aPosition4, 80 * Time.deltaTime);
		}
		else 
		{
			Debug.Log("else part");
			// MoveTowards returns the target exactly once it is within reach, so y eventually
			// equals 237 and this test fails.
			if (transform.localPosition.y  !=237)
			{
				Debug.Log("ok");
				transform.localPosition = Vector2.MoveTowards(transform.localPosition, aPosition5, 80 * Time.deltaTime);
			}
			else
			{
				transform.localPosition = new Vector2 (67,-63);
				
				transform.gameObject.SetActive(false);

			}
		}

	}
	
}
