using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
    public static MapCanvasController Instance;

    public Transform playerTransform;
    public MapArrow mapArrow;

    void Awake()
    {
        Instance = this;
    }

    public void Initialize(Transform player)
    {
        playerTransform = player;
    }

    void Update()
    {
        // World yaw turns clockwise seen from above, UI Z rotation counter-clockwise.
        if (playerTransform)
            mapArrow.rotate(Quaternion.Euler(0, 0, -playerTransform.eulerAngles.y));
    }
}
