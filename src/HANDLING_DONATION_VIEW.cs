/*
 * Shows the donation view and points the scene's SmoothFollow camera at view_point.
 */
using UnityEngine;

public class HANDLING_DONATION_VIEW : MonoBehaviour {

	public GameObject donation_view;
	public Transform view_point;

	public void change_scene(){
		donation_view.SetActive (true);
		FindObjectOfType<SmoothFollow>().target = view_point;
	}
}
