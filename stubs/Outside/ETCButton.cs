// Stand-in for the touch-controls asset's on-screen button: a plain version written from what src/ calls.
using UnityEngine;

public class ETCButton : MonoBehaviour
{
    public bool isOnPress;

    // Releases the button as lifting the finger would.
    public void UpAction() { isOnPress = false; }
}
