/*
 * Open raises onDoorOpening at once, swings the mesh and raises onDoorOpen(true) one second later.
 * Close raises onDoorOpen(false) immediately. Both pass targetName.
 */
using UnityEngine;

public class DoorOpener : MonoBehaviour
{
    public delegate void DoorOpening(string taskName, DoorOpener doorOpener);
    public delegate void DoorOpen(bool isOpen, string taskName);
    public static event DoorOpening onDoorOpening;
    public static event DoorOpen onDoorOpen;

    public string targetName;
    public bool isOpen;
    public DoorMesh doorMesh;

    public void Open()
    {
        // Static events are shared by every door, so listeners tell doors apart by the name or the
        // instance passed in.
        if (onDoorOpening != null)
            onDoorOpening(targetName, this);
        isOpen = true;
        doorMesh.isDoorOpen = true;
        // The delayed call still runs if Close comes within that second, so listeners would then
        // see false followed by true.
        Invoke("Opened", 1f);
    }

    void Opened()
    {
        if (onDoorOpen != null)
            onDoorOpen(true, targetName);
    }

    public void Close()
    {
        isOpen = false;
        doorMesh.isDoorOpen = false;
        if (onDoorOpen != null)
            onDoorOpen(false, targetName);
    }
}
