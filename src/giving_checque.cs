/*
 * Stages the bank cheque pickup. takecheque moves the camera to cheque_view, hides the bank window
 * and gameplay UI, shows the cheque and unlocks the gift shop. Three seconds later, clear_dialogue
 * restores the camera and UI and enables the cheque's collider.
 */
using UnityEngine;

public class giving_checque : MonoBehaviour
{

    public GameObject cheque;
    public Transform cheque_view;

    public GameObject giftshop;
  

    void Awake()
    {

        if (GameObject.Find("BonusCar"))
        {
            GameObject.Find("BonusCar").tag = "Untagged";
        }
    }

    public void takecheque()
    {
        FindObjectOfType<SmoothFollow>().target = cheque_view;
        GameObject.Find("bankwindow").SetActive(false);
        cheque.SetActive(true);
        cheque.transform.GetChild(0).gameObject.SetActive(true);
        Invoke("clear_dialogue", 3f);
        SingletonForScripts<References>.Instance.GamePlayUI.SetActive(false);

        // giftshop is optional; when it is unset, only the cheque is staged.
        if (giftshop)
        {
            giftshop.GetComponent<BoxCollider>().enabled = true;
            giftshop.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    void clear_dialogue()
    {
		FindObjectOfType<SmoothFollow>().target = GameObject.Find ("CameraFollow").transform;
		SingletonForScripts<TutorialManager>.Instance.DialogBox (false, string.Empty);
        // The cheque's collider stays off for the whole close-up and comes on only here.
        cheque.GetComponent<BoxCollider>().enabled = true;
        SingletonForScripts<References>.Instance.GamePlayUI.SetActive(true);
    }
}
