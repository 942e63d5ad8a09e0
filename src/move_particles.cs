/*
 * Moves this object along one of four waypoint paths. The path is picked by whichever house flag
 * is true first, checking house1 through house4 in order. OnEnable places the object on path1's
 * first point, and Update steps it toward waypoint loop_count, moving to the next index once it is
 * within 0.1 units. After the last waypoint it goes back to the path's start, hides the particles
 * object and clears every house flag, so Update does nothing until a flag is set again.
 */
using UnityEngine;

public class move_particles : MonoBehaviour {

	
	public Transform[] path1;

	public Transform[] path2;

	public Transform[] path3;

	public Transform[] path4;
	

	public Transform particles;

	
	public float dist ;

	
	

	/// <summary>
	/// Index of the waypoint being approached; index 0 is the start point, so travel begins at 1.
	/// </summary>
	int loop_count=1 ;

	
	public float speed = 400;



	public bool house1;
	public bool house2;
	public bool house3;
	public bool house4;

	/// <summary>
	/// Clearing all four flags is what halts movement; the AudioSource on the object named "spark"
	/// is disabled as well.
	/// </summary>
	void reset_bool()
	{
		
		house1 = false;
		house2 = false;
		house3 = false;
		house4 =false;
		
		GameObject.Find("spark").GetComponent<AudioSource>().enabled = false;
	}
	
	void OnEnable()
	{
		
		loop_count =1;
		
		
		
		// For every house flag, the start position is taken from path1[0].
		transform.localPosition = path1[0].localPosition;

		if(house1)
		{
			dist = Vector2.Distance(transform.localPosition,path1[loop_count].localPosition);
		}
		else if(house2)
		{

			dist = Vector2.Distance(transform.localPosition,path2[loop_count].localPosition);

		}
		else if(house3)
		{
			dist = Vector2.Distance(transform.localPosition,path3[loop_count].localPosition);

			
		}
		else if(house4)
		{
			dist = Vector2.Distance(transform.localPosition,path4[loop_count].localPosition);
		}

		
	}
	
	// Update is called once per frame
	void Update () {

		if (house1) {
			if (loop_count < path1.Length) {
				dist = Vector2.Distance (transform.localPosition, path1 [loop_count].localPosition);
				// Arrival within 0.1 only advances the index; the object does not move this frame,
				// and the next frame targets the following waypoint.
				if (dist < 0.1f) {
					loop_count++;
				} else {
					moveAhead ();
				}
			} else {
				transform.localPosition = path1 [0].localPosition;
				particles.gameObject.SetActive (false);
				reset_bool ();

			}
		} else if (house2) {

			if (loop_count < path2.Length) {
				dist = Vector2.Distance (transform.localPosition, path2 [loop_count].localPosition);
				if (dist < 0.1f) {
					loop_count++;
				} else {
					moveAhead ();
				}
			} else {
				transform.localPosition = path2 [0].localPosition;
				particles.gameObject.SetActive (false);
				reset_bool ();

			}
		} else if (house3) {

			if (loop_count < path3.Length) {
				dist = Vector2.Distance (transform.localPosition, path3 [loop_count].localPosition);
				if (dist < 0.1f) {
					loop_count++;
				} else {
					moveAhead ();
				}
			} else {
				transform.localPosition = path3 [0].localPosition;
				particles.gameObject.SetActive (false);
				reset_bool ();

			}
		} else if (house4) {

			if (loop_count < path4.Length) {
				dist = Vector2.Distance (transform.localPosition, path4 [loop_count].localPosition);
				if (dist < 0.1f) {
					loop_count++;
				} else {
					moveAhead ();
				}
			} else {

				transform.localPosition = path4 [0].localPosition;
				particles.gameObject.SetActive (false);
				reset_bool ();
			}
		}
	}
	
	
	/// <summary>
	/// Steps at most speed * deltaTime toward the current waypoint without overshooting it. With
	/// speed 400 at 60 fps (about 0.0167 s) that is about 6.7 units per frame.
	/// </summary>
	void moveAhead () {

		if (house1) {
			transform.localPosition = Vector2.MoveTowards (transform.localPosition,path1 [loop_count].localPosition, speed * Time.deltaTime);
		} else if (house2) {

			transform.localPosition = Vector2.MoveTowards (transform.localPosition,path2 [loop_count].localPosition, speed * Time.deltaTime);
		} else if (house3) {
			transform.localPosition = Vector2.MoveTowards (transform.localPosition, path3 [loop_count].localPosition, speed * Time.deltaTime);
		} else if (house4) {

			transform.localPosition = Vector2.MoveTowards (transform.localPosition,path4 [loop_count].localPosition, speed * Time.deltaTime);
		}

	}

}
