using UnityEngine;

public class soundcheck : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (!UserPrefs.isSound)
        {
            GetComponent<AudioSource>().Stop();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
