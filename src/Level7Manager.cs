/*
 * Switches the player from walking to driving the car, with the camera moved to carCam.
 */
using UnityEngine;

public class Level7Manager : MonoBehaviour
{
    public GameObject Door;
    public GameObject throwWaterGlow;
    public CarController car;
    public Transform carCam;

    public void EnableCarDrive()
    {
        // Untagging the door keeps it from matching tag checks such as InteractionManager's on
        // later trigger entries.
        Door.tag = "Untagged";
        // isBusy makes PlayerController.Update skip all movement while the car is driven.
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
        SingletonForScripts<References>.Instance.GamePlayUI.SetActive(false);
        SingletonForScripts<References>.Instance.CarUI.SetActive(true);
        car.enabled = true;
        FindObjectOfType<SmoothFollow>().target = carCam;
    }
}
