/*
 * Flips the trunk Animator's Open bool on each call.
 */
using UnityEngine;

public class Level6_FixCar : MonoBehaviour
{
    public Animator trunk;

    public void OpenCloseTrunk()
    {
        trunk.SetBool("Open", !trunk.GetBool("Open"));
    }
}
