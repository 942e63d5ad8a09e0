using UnityEngine;

public class SelectedCloth : MonoBehaviour
{
    // Shown once a dress has been picked.
    public GameObject DoneButton;
}
