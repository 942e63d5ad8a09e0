/*
 * Tracks what the player is standing near. Trigger entry files the object into one of three slots
 * and shows the matching HUD button; trigger exit clears whichever slot holds that object and
 * hides the button again. Other components read these slots, for example HandPosition moves
 * PickCandidate into ToPickUp.
 */
using UnityEngine;

public class InteractionManager : MonoBehaviour
{
    public GameObject ToPickUp;
    public GameObject ToUse;
    public GameObject ToOpen;
    public GameObject PickCandidate;
    public GameObject SnowballPointer;
    public bool isBussyinPicking;

    void OnTriggerEnter(Collider other)
    {
        GameObject obj = other.gameObject;
        // The checks run in order: an object tagged UseItem becomes ToUse even if it also has an
        // OpenBehaviour, and each entry fills at most one slot.
        if (obj.CompareTag("UseItem"))
        {
            ToUse = obj;
            // A second UseItem replaces the first without a hide in between, so the button stays
            // shown.
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, true);
        }
        else if (obj.CompareTag("PickupItem") && !isBussyinPicking)
        {
            // Pickup items that enter while isBussyinPicking is true are ignored and never become
            // a candidate.
            PickCandidate = obj;
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.PickupButton, true);
        }
        else if (obj.GetComponent<OpenBehaviour>())
        {
            ToOpen = obj;
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.OpenButton, true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        GameObject obj = other.gameObject;
        // Exits are matched against the stored objects, so leaving an object that was never stored
        // changes nothing.
        if (obj == ToUse)
        {
            ToUse = null;
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, false);
        }
        else if (obj == PickCandidate)
        {
            PickCandidate = null;
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.PickupButton, false);
        }
        else if (obj == ToOpen)
        {
            ToOpen = null;
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.OpenButton, false);
        }
    }
}
