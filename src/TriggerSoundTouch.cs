using UnityEngine;

public class TriggerSoundTouch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Requires a collider; without an AudioSource a click does nothing.
	/// </summary>
	void OnMouseDown()
	{
		if (gameObject.GetComponent<AudioSource>() != null) 
		{
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
