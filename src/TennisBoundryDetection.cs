/*
 * Catches the object named "TennisBall" when it enters this trigger, hides it and reports the
 * point to the manager.
 */
using UnityEngine;

public class TennisBoundryDetection : MonoBehaviour
{
    public TennisGameManager manager;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "TennisBall")
        {
            other.gameObject.SetActive(false);
            manager.OnBallCollideWithWall();
        }
    }
}
