/*
 * Runs a matching puzzle of eight UI pieces. Drag moves the currently selected piece to the
 * pointer. OnDrop snaps it onto the object named after it plus "_place" when it is released within
 * 50 units, or sends it back to its anchor otherwise. The piece last dragged is kept in
 * current_obj between the two calls, and a snapped piece sets its own flag. Update checks the
 * eight flags every frame and sets complete_homework.task_done once all are true, while Start
 * hides the minimap.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class manage_DRAG_N_DROP : MonoBehaviour
{
    public GameObject tutorial;
    /// <summary>
    /// Set by Drag and read by OnDrop. It is not cleared after a drop, so a second OnDrop without a
    /// new drag tests the same piece again.
    /// </summary>
    private GameObject current_obj;
    private GameObject mapObj;
    private GameObject pausebtn;

    float dist;
    /// <summary>
    /// One flag per piece, set once its piece is placed and never reset here.
    /// </summary>
    bool bird, squirrel, cloud, window, fence, ladder, lac, tyre;

    // Start is called before the first frame update
    void Start()
    {
        // Hides the minimap through its CanvasGroup while keeping it active. This needs an active
        // object named MiniMapUI with a CanvasGroup in the scene.
        mapObj = GameObject.Find("MiniMapUI");
        mapObj.GetComponent<CanvasGroup>().alpha = 0;
        mapObj.GetComponent<CanvasGroup>().blocksRaycasts = false;
        mapObj.GetComponent<CanvasGroup>().interactable = false; 
    }

    // Update is called once per frame
    void Update()
    {
        // task_done is set again every frame after all eight pieces are placed; nothing here sets
        // it back to false.
        if (bird && squirrel && cloud && window && fence && ladder && lac && tyre)
        {
            complete_homework.task_done = true;
        }
    }

    /// <summary>
    /// To Drag the object
    /// </summary>
    public void Drag()
    {
        // The tutorial is hidden on the first drag and stays hidden.
        if (tutorial.activeInHierarchy)
        {
            tutorial.SetActive(false);
        }
        // Returns when nothing is selected, leaving current_obj as it was.
        if (!EventSystem.current.currentSelectedGameObject)
        {
            return;
        }

        // The selected object's name picks the piece. A placed piece has "Done" added to its name,
        // matches no branch and so can no longer be dragged.
        if (EventSystem.current.currentSelectedGameObject.name == "bird")
        {
            // GameObject.Find returns the first active object with this name, so piece names must
            // be unique among active objects.
            current_obj = GameObject.Find("bird");
            // The position is set from Input.mousePosition, which is in screen pixels.
            current_obj.transform.position = Input.mousePosition;
        }
        else if (EventSystem.current.currentSelectedGameObject.name == "squirrel")
        {
            current_obj = GameObject.Find("squirrel");
            current_obj.transform.position = Input.mousePosition;
        }
        else if (EventSystem.current.currentSelectedGameObject.name == "cloud")
        {
            current_obj = GameObject.Find("cloud");
            current_obj.transform.position = Input.mousePosition;
        }
        else if (EventSystem.current.currentSelectedGameObject.name == "window")
        {
            current_obj = GameObject.Find("window");
            current_obj.transform.position = Input.mousePosition;
        }
        else if (EventSystem.current.currentSelectedGameObject.name == "fence")
        {
            current_obj = GameObject.Find("fence");
            current_obj.transform.position = Input.mousePosition;
        }
        else if (EventSystem.current.currentSelectedGameObject.name == "ladder")
        {
            current_obj = GameObject.Find("ladder");
            current_obj.transform.position = Input.mousePosition;
        }
        else if (EventSystem.current.currentSelectedGameObject.name == "lac")
        {
            current_obj = GameObject.Find("lac");
            current_obj.transform.position = Input.mousePosition;
        }
        else if (EventSystem.current.currentSelectedGameObject.name == "tyre")
        {
            current_obj = GameObject.Find("tyre");
            current_obj.transform.position = Input.mousePosition;
        }
    }

    /// <summary>
    /// to Drop the Object
    /// </summary>
    public void OnDrop()
    {
        // Each branch differs only in the piece name, its target and its flag. A name already
        // ending in "Done" matches none, so a placed piece is left where it is.
        if (current_obj && current_obj.name == "bird")
        {
            // Expects an active object named "bird_place"; the other branches look up their own
            // piece name plus "_place".
            GameObject aim_place = GameObject.Find("bird_place");

            dist = Vector3.Distance(current_obj.transform.position, aim_place.transform.position);
            // Compared in world units of the two transforms. For example, a piece at (500, 290)
            // and a target at (480, 260) are about 36 apart and snap, while a piece at (510, 300)
            // is exactly 50 away and goes back.
            if (dist < 50)
            {
                current_obj.transform.position = aim_place.transform.position;
                SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WoodenVD);
                // Renaming locks the piece: Drag and OnDrop compare exact names, so "birdDone" is
                // ignored by both from now on.
                current_obj.name += "Done";
                bird = true;
            }
            else
            {
                // A miss puts the piece back at its anchor by zeroing anchoredPosition.
                current_obj.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
        }

        else if (current_obj && current_obj.name == "squirrel")
        {
            GameObject aim_place = GameObject.Find("squirrel_place");

            dist = Vector3.Distance(current_obj.transform.position, aim_place.transform.position);
            if (dist < 50)
            {
                current_obj.transform.position = aim_place.transform.position;
                SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WoodenVD);
                current_obj.name += "Done";
                squirrel = true;

            }
            else
            {
                current_obj.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }

        }
        else if (current_obj && current_obj.name == "cloud")
        {
            GameObject aim_place = GameObject.Find("cloud_place");

            dist = Vector3.Distance(current_obj.transform.position, aim_place.transform.position);
            if (dist < 50)
            {
                current_obj.transform.position = aim_place.transform.position;
                SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WoodenVD);
                current_obj.name += "Done";
                cloud = true;

            }
            else
            {
                current_obj.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
        }

        else if (current_obj && current_obj.name == "window")
        {
            GameObject aim_place = GameObject.Find("window_place");

            dist = Vector3.Distance(current_obj.transform.position, aim_place.transform.position);
            if (dist < 50)
            {
                current_obj.transform.position = aim_place.transform.position;
                SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WoodenVD);
                current_obj.name += "Done";
                window = true;

            }
            else
            {
                current_obj.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
        }
        else if (current_obj && current_obj.name == "fence")
        {
            GameObject aim_place = GameObject.Find("fence_place");

            dist = Vector3.Distance(current_obj.transform.position, aim_place.transform.position);
            if (dist < 50)
            {
                current_obj.transform.position = aim_place.transform.position;
                SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WoodenVD);
                current_obj.name += "Done";
                fence = true;

            }
            else
            {
                current_obj.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
        }
        else if (current_obj && current_obj.name == "ladder")
        {
            GameObject aim_place = GameObject.Find("ladder_place");

            dist = Vector3.Distance(current_obj.transform.position, aim_place.transform.position);
            if (dist < 50)
            {
                current_obj.transform.position = aim_place.transform.position;
                SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WoodenVD);
                current_obj.name += "Done";
                ladder = true;
            }
            else
            {
                current_obj.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
        }
        else if (current_obj && current_obj.name == "lac")
        {
            GameObject aim_place = GameObject.Find("lac_place");

            dist = Vector3.Distance(current_obj.transform.position, aim_place.transform.position);
            if (dist < 50)
            {
                current_obj.transform.position = aim_place.transform.position;
                SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WoodenVD);
                current_obj.name += "Done";
                lac = true;

            }
            else
            {
                current_obj.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
        }
        else if (current_obj && current_obj.name == "tyre")
        {
            GameObject aim_place = GameObject.Find("tyre_place");

            dist = Vector3.Distance(current_obj.transform.position, aim_place.transform.position);
            if (dist < 50)
            {
                current_obj.transform.position = aim_place.transform.position;
                SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WoodenVD);
                current_obj.name += "Done";
                tyre = true;

            }
            else
            {
                current_obj.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// On Pause game
    /// </summary>
    public void onPause()
    {
        // Forwards to the first MenuManager found in the scene, which must exist.
        GameObject.FindObjectOfType<MenuManager>().OnButtonPress("Pause");
    }
}
