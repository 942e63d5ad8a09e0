/*
 * Drives cake decorating in three layers. Each topping bottle passed to placeLayers fills the
 * first untagged layer with its material and unlocks the next bottle; once all layers are filled,
 * the cake becomes a pickup. lightCandles then tags the wife, and give_surprise hands her over to
 * follow_Husband_surprise after a two-second line of dialogue.
 */
using UnityEngine;

public class decorate_cake : MonoBehaviour
{
    /// <summary>
    /// Index 0 is used for blue, 1 for pink and 2 for yellow, so at least three materials are
    /// needed.
    /// </summary>
    public Material[] mat;
    public GameObject L1;
    public GameObject L2;
    public GameObject L3;

    public GameObject candles;

    public GameObject wife;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void lightCandles()
    {
        candles.SetActive(true);
        // The wife only gets the "UseItem" tag once the candles are shown.
        wife.tag = "UseItem";
    }

    public void give_surprise()
    {
		SingletonForScripts<TutorialManager>.Instance.DialogBox (true, "Hey! Honey Happy Valentines, Come with Me");
        wife.GetComponent<Animator>().SetBool("Walk", true);
        // The walk animation starts now; the actual movement begins two seconds later in
        // follow_him.
        Invoke("follow_him", 2f);
    }

    void follow_him()
    {
		SingletonForScripts<TutorialManager>.Instance.DialogBox (false, string.Empty);
        FindObjectOfType<follow_Husband_surprise>().Move();
    }

    public void placeLayers(string item)
    {
        Debug.Log("Decorating: " + item);

        // Layers fill in the order L1, L2, L3, with "Untagged" marking an empty one. Blue, pink,
        // then yellow gives L1 mat[0], L2 mat[1], L3 mat[2]. When all three are already filled, a
        // bottle changes no layer but still unlocks the next bottle.
        if (item == "BLUE_bottle_toppings")
        {
            if (L1.CompareTag("Untagged"))
            {
                L1.tag = "topping";
                L1.GetComponent<Renderer>().material = mat[0];
                L1.SetActive(true);
            }
            else if (L2.CompareTag("Untagged"))
            {
                L2.tag = "topping";
                L2.GetComponent<Renderer>().material = mat[0];
                L2.SetActive(true);
            }
            else if (L3.CompareTag("Untagged"))
            {
                L3.tag = "topping";
                L3.GetComponent<Renderer>().material = mat[0];
                L3.SetActive(true);
            }
            // Blue unlocks pink by enabling its collider and first child, and pink unlocks yellow
            // the same way; yellow unlocks nothing.
            GameObject.Find("PINK_bottle_toppings").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("PINK_bottle_toppings").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (item == "PINK_bottle_toppings")
        {
            if (L1.CompareTag("Untagged"))
            {
                L1.tag = "topping";
                L1.GetComponent<Renderer>().material = mat[1];
                L1.SetActive(true);
            }
            else if (L2.CompareTag("Untagged"))
            {
                L2.tag = "topping";
                L2.GetComponent<Renderer>().material = mat[1];
                L2.SetActive(true);
            }
            else if (L3.CompareTag("Untagged"))
            {
                L3.tag = "topping";
                L3.GetComponent<Renderer>().material = mat[1];
                L3.SetActive(true);
            }
            GameObject.Find("YELLOW_bottle_toppings").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("YELLOW_bottle_toppings").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (item == "YELLOW_bottle_toppings")
        {
            if (L1.CompareTag("Untagged"))
            {
                L1.tag = "topping";
                L1.GetComponent<Renderer>().material = mat[2];
                L1.SetActive(true);
            }
            else if (L2.CompareTag("Untagged"))
            {
                L2.tag = "topping";
                L2.GetComponent<Renderer>().material = mat[2];
                L2.SetActive(true);
            }
            else if (L3.CompareTag("Untagged"))
            {
                L3.tag = "topping";
                L3.GetComponent<Renderer>().material = mat[2];
                L3.SetActive(true);
            }
        }

        // Runs after every call, including item names that match no branch. As soon as the third
        // layer is set, the cake is tagged "PickupItem" and the decorated table's collider and
        // first child come on.
        if (L1.tag != "Untagged" && L2.tag != "Untagged" && L3.tag != "Untagged")
        {
            tag = "PickupItem";
            transform.GetComponent<BoxCollider>().enabled = false;
            transform.GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("table_decor_cake").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("table_decor_cake").transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
