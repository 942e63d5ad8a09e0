/*
 * Draws a pause map every time the canvas is enabled. UpdateMap places and rotates the player
 * marker, scrolls MarkersParent so that it follows the player, and moves the existing markers.
 * InitializeMap then turns every PauseMapMarker component in the scene into a UI marker. Each
 * world position becomes a map position by dropping height and scaling x and z by the ratio of
 * texture size to area size. Player is static and must be assigned elsewhere before the map is
 * enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PauseMapCanvas : MonoBehaviour {

    [SerializeField] private Vector2 Area;
    [SerializeField] private Vector3 Offset;
    [SerializeField] private Vector2 MapTextureSize;
    [SerializeField] private Image PlayermMarker;
    [SerializeField] private Transform MarkersParent;
    [SerializeField] private  GameObject MarkerPrefab;
    public static Transform Player;

    /// <summary>
    /// These are parallel lists: mapMarkers[i] is the UI icon for the world object mapObjects[i],
    /// and both are only ever appended together.
    /// </summary>
    private List<Transform> mapObjects;
    private List<Transform> mapMarkers;

    private void Awake()
    {
        mapObjects = new List<Transform>();
        mapMarkers = new List<Transform>();
    }

    private void OnEnable()
    {
        UpdateMap();
        // Markers created here are already positioned by CreateMarker, so they need no pass
        // through UpdateMap this time.
        InitializeMap();
    }

    private void UpdateMap()
    {
        if (Player)
        {
            PlayermMarker.rectTransform.anchoredPosition = GetPositionOnMap(Player.position);
            // Yaw is applied as a negative z rotation, so a player yaw of 90 gives the icon a z
            // angle of -90.
            PlayermMarker.rectTransform.localEulerAngles = -Vector3.forward * Player.transform.localEulerAngles.y;

            Vector2 newMapPos = PlayermMarker.rectTransform.anchoredPosition;
            // The scroll offset is the clamped, negated player position, so the map stops
            // scrolling past x ±362.5 or y ±512.5 in map units.
            newMapPos.x = Mathf.Clamp(newMapPos.x, -362.5f, 362.5f);
            newMapPos.y = Mathf.Clamp(newMapPos.y, -512.5f, 512.5f);
            ((RectTransform)MarkersParent).anchoredPosition = -newMapPos;
        }
        else
            Debug.LogError ("Player Not initialized ... ");
	
        for (int i = 0; i < mapObjects.Count; i++)
        {
            // A destroyed scene object compares as false, so its icon is hidden rather than moved.
            if (mapObjects [i])
            {
                if (mapObjects [i].gameObject.activeInHierarchy) 
                {
                    ((RectTransform)mapMarkers [i]).anchoredPosition = GetPositionOnMap (mapObjects [i].position);
                    mapMarkers [i].gameObject.SetActive (true);
                } else
                    mapMarkers [i].gameObject.SetActive (false);
            } else 
            {
                mapMarkers [i].gameObject.SetActive (false);
            }
        }
    }

    private void InitializeMap()
    {
        PauseMapMarker[] Markers = FindObjectsOfType<PauseMapMarker>();

        for (int i = 0; i < Markers.Length; i++)
            CreateMarker(Markers[i]);
    }

    private void CreateMarker(PauseMapMarker _marker)
    {
        GameObject cgo = Instantiate(MarkerPrefab);
        cgo.transform.SetParent (MarkersParent);
        cgo.transform.localScale = Vector2.one;
        ((RectTransform)cgo.transform).sizeDelta = Vector2.one * _marker.markerSize;
        ((RectTransform)cgo.transform).anchoredPosition = GetPositionOnMap(_marker.transform.position);
        cgo.GetComponent<Image>().sprite = _marker.markerSprite;

        mapMarkers.Add (cgo.transform);
        mapObjects.Add (_marker.transform);

        // Only the PauseMapMarker component is destroyed. This stops FindObjectsOfType from
        // returning it on the next enable, which would create a duplicate icon, while its
        // transform stays tracked.
        Destroy(_marker);
    }

    private Vector2 GetPositionOnMap(Vector3 MarkerPosition)
    {
        MarkerPosition -= Offset;
        Vector2 ret = Vector2.zero;
        ret.x = MarkerPosition.x;
        ret.y = MarkerPosition.z;
        // Example: with Offset zero, Area (500,500) and MapTextureSize (1024,1024), world (250, y,
        // -100) maps to (256, -102.4).
        ret.x *= MapTextureSize.x / (2 * Area.x);
        ret.y *= MapTextureSize.y / (2 * Area.y);
        return ret;
    }
}
