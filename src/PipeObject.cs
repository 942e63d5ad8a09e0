using UnityEngine;
using UnityEngine.UI;

public class PipeObject : MonoBehaviour
{
    public bool isConnected;
    public Sprite connected;
    public float rightAngle;

    void Start()
    {
        CheckAngle();
    }

    // A tap turns the wire a quarter; lit wires take no raycasts and stay as they are.
    void OnMouseDown()
    {
        if (!GetComponent<Image>().raycastTarget)
            return;
        transform.Rotate(0, 0, -90);
        CheckAngle();
        handle_Connectivity connectivity = FindObjectOfType<handle_Connectivity>();
        connectivity.check_houses();
        connectivity.isPuzzleDone();
    }

    void CheckAngle()
    {
        isConnected = Mathf.Abs(Mathf.DeltaAngle(transform.localEulerAngles.z, rightAngle)) < 1;
    }
}
