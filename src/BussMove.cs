/*
 * While BusMove is true, moves the bus forward along its own axis at 4 units per second. It also
 * sets each wheel's move flag every frame and hides all kids on the first frame only.
 */
using UnityEngine;
public class BussMove : MonoBehaviour
{
    public bool BusMove;
    public Transform finalPoint;
    public WheelRotate[] wheel;
    public GameObject[] kids;
    bool kidHide;
    void Start()
    {
    }

    void Update()
    {

        if (BusMove)
        {
            hideKids();
            foreach (WheelRotate t in wheel)
            {
                t.move = true;
            }
            transform.Translate(Vector3.forward * Time.deltaTime * 4);
        }
    }
    void hideKids()
    {
        // kidHide makes the loop run once. Later frames skip SetActive calls on kids that are
        // already hidden.
        if (!kidHide)
        {
            kidHide = true;
            foreach (GameObject t in kids )
            {               
                    t.SetActive(false);             
            }
        }
    }
}
