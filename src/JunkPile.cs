/*
 * Handles one dirt patch. When the player walks in holding an item named with "vacuum", it locks
 * the player, plays the vacuum animation and shows the item's first child for one second. It then
 * counts the patch off on Level11aClean and destroys itself at 1.6 seconds. Otherwise it shows a
 * prompt, which leaving the trigger hides.
 */
using System.Collections.Generic;
using UnityEngine;

public class JunkPile : MonoBehaviour
{
    /// <summary>
    /// Set on the first successful vacuum, so re-entering before destruction does nothing.
    /// </summary>
    private bool clean = false;
    private void OnTriggerEnter(Collider c)
    {
        if(!clean)
        {
            if (c.gameObject.CompareTag("Player"))
            {
                if (c.gameObject.GetComponent<InteractionManager>().ToPickUp != null && c.gameObject.GetComponent<InteractionManager>().ToPickUp.name.Contains("vacuum"))
                {
                    GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
                    GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0);
                    GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("vacuum");
                    GameObject.FindWithTag("Player").GetComponent<InteractionManager>().ToPickUp.transform.GetChild(0).gameObject.SetActive(true);
                    clean = true;
                    Invoke("HideVacuumair", 1);
                    Invoke("OnEnd", 1.6f);
                }
                else
                {
                    SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "clean this dirt patch");
                }
            }
        }
    }

    void OnTriggerExit(Collider c)
    {
        if(c.gameObject.CompareTag("Player"))
            SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "clean this dirt patch");
    }
    void HideVacuumair()
    {
        // Turns the air effect off and reports one patch cleaned before OnEnd destroys this
        // object.
        GameObject.FindWithTag("Player").GetComponent<InteractionManager>().ToPickUp.transform.GetChild(0).gameObject.SetActive(false);
        FindObjectOfType<Level11aClean>().Remove();
    }
    void OnEnd()
    {
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0);
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        Destroy(gameObject);
    }
}
