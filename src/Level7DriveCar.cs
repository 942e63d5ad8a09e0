using UnityEngine;

public class Level7DriveCar : MonoBehaviour
{
    // The car reached the stop.
    public void TaskComplete()
    {
        SingletonForScripts<References>.Instance.CarUI.SetActive(false);
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
