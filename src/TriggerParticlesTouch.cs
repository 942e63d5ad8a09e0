using UnityEngine;

public class TriggerParticlesTouch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Needs a collider to fire; Stop then Play restarts an effect already running.
	/// </summary>
	void OnMouseDown()
	{
		gameObject.GetComponent<ParticleSystem>().Stop();	
		gameObject.GetComponent<ParticleSystem>().Play();	

		if (gameObject.GetComponent<AudioSource>() != null) 
		{
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
