/*
 * Sets an image to opaque black, waits startDelay seconds, then lowers alpha each frame and
 * destroys the object once alpha reaches 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartFade : MonoBehaviour
{
    public float startDelay;
    public float fadeSpeed;
    public Image img;

    private void Awake()
    {
        img.color = Color.black;
        StartCoroutine(StartFading());
    }

    IEnumerator StartFading()
    {
        yield return new WaitForSeconds(startDelay);
        while (img.color.a > 0.0f)
        {
            Color color = img.color;
            // At a fadeSpeed of 0.5, alpha falls from 1 to 0 in about 2 s.
            color.a -= Time.deltaTime * fadeSpeed;
            img.color = color;
            yield return null;

        }
        Destroy(transform.gameObject);
    }

}
