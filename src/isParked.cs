/*
 * Waits for the object named "player_car" to enter this trigger, then checks once per second how
 * close the car is to this object. When it is close enough, the car UI and arrow are hidden, the
 * car body is frozen, the parking glow is hidden and the quest task is reported complete.
 */
using UnityEngine;

public class isParked : MonoBehaviour
{

	private GameObject reference;

	public Rigidbody car;
	public float tolerate_rate;
	public GameObject arrow;
	bool isTask_finish;
	public static bool task_done;
	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.name == "player_car")
		{
			Debug.Log("ye : " + other.gameObject.name);
			// The flag is never cleared, so polling starts only on the first entry.
			if (!isTask_finish)
			{
				isTask_finish = true;
				reference = other.gameObject;
				Debug.Log(gameObject.name + " " + other.gameObject.name + "am triggered");
				InvokeRepeating("check_parked", 0.1f, 1f);
			}
		}
	}
	void OnTriggerExit(Collider other)
	{
		Debug.Log("exit");

	}
	public void check_parked()
	{
		// Squared distance, so tolerate_rate is a squared value: 4 accepts up to 2 units.
		float dist = (transform.position - reference.gameObject.transform.position).sqrMagnitude;
		Debug.Log("dis : " + dist);


		if (dist < tolerate_rate)
		{
			SingletonForScripts<References>.Instance.CarUI.SetActive(false);
			arrow.gameObject.SetActive(false);
			car.isKinematic = true;
			if(GameObject.Find("level6_DRIVEthome(Clone)"))
			{
				GameObject.Find("LevelCompleteFirework2").transform.GetChild(0).gameObject.SetActive(true);
			}

			GameObject.Find("parking_glow").SetActive(false);
			FindObjectOfType<QuestSystem>().TaskComplete(true);

			Debug.Log("dis : " + dist);

			// Stops the repeating check so completion runs once.
			CancelInvoke();
		}

	}
}
