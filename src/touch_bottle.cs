/*
 * On the first click only, passes this object's name to decorate_cake.placeLayers.
 */
using UnityEngine;

public class touch_bottle : MonoBehaviour
{
    public bool bottleSelected;

    void OnMouseDown()
    {
        if (bottleSelected)
            return;
        bottleSelected = true;
        FindObjectOfType<decorate_cake>().placeLayers(gameObject.name);
    }
}
