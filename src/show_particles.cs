using UnityEngine;

/// <summary>
/// Start and Update are empty, so this adds no behaviour.
/// </summary>
public class show_particles : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
