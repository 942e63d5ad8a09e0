/*
 * Swaps the attached Light's cubemap cookie to the next array entry every interval seconds,
 * wrapping back to the first after the last.
 */
using UnityEngine;

public class CycleCookiesTimer : MonoBehaviour {

	public Cubemap[] cookies;
	public float interval = 5.0f;
	
	private float t;
	private int i;
	
	void Start () {
		gameObject.GetComponent<Light>().cookie = cookies[0];
		t = interval;
	}
	
	void Update () {
		t -= Time.deltaTime;
		if (t > 0.0f) return;
		
		i++;
		if (i >= cookies.Length) i = 0;
		gameObject.GetComponent<Light>().cookie = cookies[i];
		t = interval;
	}
}
