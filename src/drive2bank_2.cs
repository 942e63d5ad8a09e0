/*
 * Sets up the drive to the bank. Awake hides the parked car, the gameplay UI and DAD(Clone)'s
 * first child, and aims the camera at cam_follow_car. enable_car hands control to the car five
 * seconds later, and Start clears traffic and can repoint both maps.
 */
using UnityEngine;

public class drive2bank_2 : MonoBehaviour
{
    public bool changeMapTarget = false;
    public Transform miniMapTarget;

    public Transform cam_follow_car;
    // Use this for initialization
    void Awake()
    {
        if (GameObject.Find("DadCar"))
        {
            GameObject.Find("DadCar").SetActive(false);
        }
        if (GameObject.Find("BonusCar"))
        {
            GameObject.Find("BonusCar").tag = "Untagged";
        }
        if (GameObject.Find("GamePlayUI"))
        {
            GameObject.Find("GamePlayUI").SetActive(false);
        }
        GameObject.Find("DAD(Clone)").transform.GetChild(0).gameObject.SetActive(false);
        FindObjectOfType<SmoothFollow>().target = cam_follow_car;

        Invoke("enable_car", 5);
    }
    void enable_car()
    {
		// Retagging player_car as "TrafficPlayer" happens together with swapping the exit button
		// for the car UI.
		GameObject.Find ("player_car").tag = "TrafficPlayer";
        SingletonForScripts<References>.Instance.ExitFromCarButton.SetActive(false);
        SingletonForScripts<References>.Instance.CarUI.SetActive(true);
        
     }
    void Start()
    {
        // When set, the minimap and the pause map both track miniMapTarget.
        if (changeMapTarget)
        {
			MapCanvasController.Instance.playerTransform = miniMapTarget;
			PauseMapCanvas.Player = miniMapTarget;
        }
        ITSCarSpawnerController.Instance.RemoveAllCars(1f);
    }

}
