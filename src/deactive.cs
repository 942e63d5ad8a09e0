using UnityEngine;

public class deactive : MonoBehaviour
{

    public GameObject arrow;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Any collider entering hides the arrow; there is no tag check.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        arrow.SetActive(false);
       
    }

}
