/*
 * OpenDoor opens the door, hides the arrow and shows the puzzle.
 */
using UnityEngine;

public class trigger_arrow : MonoBehaviour
{
    public DoorOpener door;
    public GameObject arrow;
    public GameObject puzzle;

    public void OpenDoor()
    {
        door.Open();
        arrow.SetActive(false);
        puzzle.SetActive(true);
    }
}
