/*
 * At start, hides the object named ShevySilverado, sets the player's yaw to 265 degrees and
 * disables the box collider on every door whose target is not "Electricity". Public methods hide
 * lightUp and report the task complete.
 */
using UnityEngine;

public class restoring_electricity : MonoBehaviour {

	public GameObject lightUp;
	GameObject garageCar;
	void Start () {
		garageCar= GameObject.Find("ShevySilverado");
		garageCar.SetActive(false);
		GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles = new Vector3( GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.x,265f,GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.z);
		DoorOpener[] doors =  FindObjectsOfType<DoorOpener>();
		foreach (DoorOpener door in doors)
		{
			if(door.targetName != "Electricity")
			door.GetComponent<BoxCollider>().enabled =false;
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void light_up_scene()
	{
		lightUp.SetActive(false);
	}

	public void leveldone()
	{
		FindObjectOfType<QuestSystem>().TaskComplete(true);
	}
}
