/*
 * While move is set, spins this object around its local x axis at speed degrees per second.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour
{
    public bool move;
    public float speed = 360;

    void Update()
    {
        if (move)
            transform.Rotate(Vector3.right * speed * Time.deltaTime);
    }
}
