/*
 * Swings the door around its local Y axis between the closed yaw and that yaw plus openAngle,
 * following the isDoorOpen flag.
 */
using UnityEngine;

public class DoorMesh : MonoBehaviour
{
    public string Name;
    public bool isDoorOpen;
    public float openAngle = 90f;
    public float speed = 180f;
    float closedY;
    float angle;

    void Start()
    {
        // The yaw at Start becomes the closed base; angle is always added on top of it.
        closedY = transform.localEulerAngles.y;
    }

    void Update()
    {
        // At a speed of 180 degrees per second, a 90 degree opening takes 0.5 s. Pausing with
        // timeScale 0 freezes the swing.
        angle = Mathf.MoveTowards(angle, isDoorOpen ? openAngle : 0, speed * Time.deltaTime);
        Vector3 euler = transform.localEulerAngles;
        euler.y = closedY + angle;
        transform.localEulerAngles = euler;
    }
}
