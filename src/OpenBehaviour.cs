/*
 * Opens the DoorOpener on the same object. InteractionManager recognises openable objects by this
 * component.
 */
using UnityEngine;

public class OpenBehaviour : MonoBehaviour
{
    public void OpenDoor()
    {
        GetComponent<DoorOpener>().Open();
    }
}
