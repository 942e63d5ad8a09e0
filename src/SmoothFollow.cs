/*
 * Each LateUpdate eases this object toward a point distance behind and height above the target,
 * then turns it to face the target.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 3f;
    public float height = 1f;
    public float LerpDistance = 5f;
    public ProtectFromWall protectFromWall;

    void LateUpdate()
    {
        if (!target)
            return;
        Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
        if (protectFromWall && !protectFromWall.enableYaxis)
            wanted.y = transform.position.y;
        // With LerpDistance 5 at 60 fps, each frame closes about 8% of the remaining gap.
        transform.position = Vector3.Lerp(transform.position, wanted, LerpDistance * Time.deltaTime);
        transform.LookAt(target);
    }
}
