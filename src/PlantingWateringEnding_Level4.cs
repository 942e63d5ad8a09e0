using UnityEngine;

public class PlantingWateringEnding_Level4 : StateMachineBehaviour {
    

	//OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if(FindObjectOfType<Level4_Seeds>()){
			FindObjectOfType<Level4_Seeds>().Seedingdone();
		}else if(FindObjectOfType<Level4_Watering>()){
			FindObjectOfType<Level4_Watering>().WateringDone();
		}
	}
}
