/*
 * Holds one setting, enableYaxis, which defaults to true; it has no behaviour of its own.
 */
using UnityEngine;

public class ProtectFromWall : MonoBehaviour
{
    public bool enableYaxis = true;
}
