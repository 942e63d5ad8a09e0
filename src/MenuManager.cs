/*
 * Pause shows the menu and freezes scaled time; Resume hides it and restores normal speed; other
 * strings do nothing.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    // The pause menu, holding the PauseMapCanvas.
    public GameObject PauseMenu;

    public void OnButtonPress(string _type)
    {
        switch (_type)
        {
            case "Pause":
                PauseMenu.SetActive(true);
                // With timeScale 0, Time.deltaTime-driven motion such as PlayerController and
                // DoorMesh stops, and Invoke delays wait too.
                Time.timeScale = 0;
                break;
            case "Resume":
                PauseMenu.SetActive(false);
                Time.timeScale = 1;
                break;
        }
    }
}
