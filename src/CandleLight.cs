/*
 * Flickers the attached Light's color at most every 0.05 seconds, with green swinging between 0.7
 * and 1.0.
 */
using UnityEngine;

public class CandleLight : MonoBehaviour {

    private float delay;	
	
	void Start () {
	
	}
	
	void Update () {
	    delay -= Time.deltaTime;
        if (delay>0)
            return;

        GetComponent<Light>().color = new Color(1.0f, 0.7f + Mathf.Sin(Time.time*10.0f)*0.15f + 0.15f, 0.35f);
	    delay = 0.05f;
	}
}
