using UnityEngine;

public class CarDriveUI : MonoBehaviour
{
    // 1 drives forward, -1 in reverse.
    public static int driveDirection = 1;
}
