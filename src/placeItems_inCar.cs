using UnityEngine;

public class placeItems_inCar : MonoBehaviour {

	// Use this for initialization
	void Start () {


	
	}
	
	// Update is called once per frame
	void Update () {

	
		
	}
	void OnTriggerEnter(Collider other) {

		// Logs the InteractionManager's ToPickUp name on every trigger entry.
		Debug.Log(GetComponent<InteractionManager>().ToPickUp.name);
		
	}
}
