/*
 * Supplies the pause-map icon sprite and square icon size for an object.
 */
using UnityEngine;

public class PauseMapMarker : MonoBehaviour {

    public Sprite markerSprite;
    public float markerSize = 6.5f;

}
