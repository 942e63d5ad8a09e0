/*
 * Takes the InteractionManager's pickup candidate into the right hand and plays the pickitem
 * animation.
 */
using UnityEngine;

public class HandPosition : MonoBehaviour
{
    public Transform RightHand;

    public void PickAnimate()
    {
        InteractionManager manager = GetComponent<InteractionManager>();
        GetComponent<Animator>().SetTrigger("pickitem");
        manager.ToPickUp = manager.PickCandidate;
        // Clearing the candidate means that a later trigger exit from the held item no longer
        // matches PickCandidate, so the Pickup button state is left alone.
        manager.PickCandidate = null;
        manager.isBussyinPicking = true;
        manager.ToPickUp.transform.SetParent(RightHand);
        // Zeroing the local pose snaps the item onto the hand transform.
        manager.ToPickUp.transform.localPosition = Vector3.zero;
        manager.ToPickUp.transform.localRotation = Quaternion.identity;
        manager.isBussyinPicking = false;
    }
}
