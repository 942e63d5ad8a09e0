using UnityEngine;

/// <summary>
/// A class used to detect when the player has entered certain areas
/// to disable the simple physics of the animals in the level.
/// </summary>
public class PlayerDetection : MonoBehaviour 
{
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            // The nearest Rigidbody on this object or a parent is frozen while the player stays
            // inside.
            GetComponentInParent<Rigidbody>().isKinematic = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponentInParent<Rigidbody>().isKinematic = false;
        }
    }
}
