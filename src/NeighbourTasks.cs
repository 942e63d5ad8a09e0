/*
 * The neighbour's use task receives the player's bag.
 */
using UnityEngine;

public class NeighbourTasks : UseTask
{
    public GameObject bag;
    public Transform bagHoldPos;

    // Hands the player's bag over to the neighbour.
    public void ToUseClicked()
    {
        // The bag is dropped from the player's picked-up slot before it is moved.
        FindObjectOfType<InteractionManager>().ToPickUp = null;
        // Parenting and then zeroing the local pose puts the bag exactly at bagHoldPos.
        bag.transform.SetParent(bagHoldPos);
        bag.transform.localPosition = Vector3.zero;
        bag.transform.localRotation = Quaternion.identity;
        EndTask();
    }
}
