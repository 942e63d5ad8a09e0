/*
 * When a collider whose name contains DAD_End enters, tells whichever of Level4_Seeds or
 * Level4_Watering exists. Only the seeds case destroys this trigger.
 */
using UnityEngine;

public class WateringPlantingTrigger_Level4 : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if(other.name.Contains("DAD_End")){
			if(FindObjectOfType<Level4_Seeds>()){
				FindObjectOfType<Level4_Seeds>().DadReached();
				Destroy(gameObject);
			}else if(FindObjectOfType<Level4_Watering>()){
				FindObjectOfType<Level4_Watering>().DadReached();
			}
		}
	}
}
