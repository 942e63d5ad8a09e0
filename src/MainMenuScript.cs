using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so this component has no effect at run time.
/// </summary>
public class MainMenuScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
