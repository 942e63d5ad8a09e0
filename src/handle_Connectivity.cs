/*
 * Runs a wire-connection puzzle for four houses. check_houses tests each unlit house's wires
 * through their PipeObject.isConnected flags. When all of a house's wires are connected, it locks
 * them, lights the house sprite, starts a free particle effect and enables the sound source.
 * isPuzzleDone, a separate call, schedules switchscene four seconds after all four houses are lit;
 * switchscene hands off to restoring_electricity.leveldone and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class handle_Connectivity : MonoBehaviour
{

    public GameObject tutorialImg;

    /// <summary>
    /// Each array holds the wire images for one house; every element needs PipeObject and Image
    /// components.
    /// </summary>
    public GameObject[] house1_wires;
    public GameObject[] house2_wires;
    public GameObject[] house3_wires;
    public GameObject[] house4_wires;

    public GameObject H1;
    public GameObject H2;
    public GameObject H3;
    public GameObject H4;

    public Sprite lightedHouses;

    /// <summary>
    /// Once a flag is true, check_houses skips that house, so each house lights at most once. A
    /// flag set true in the inspector skips that house entirely.
    /// </summary>
    public bool house1 = false;
    public bool house2 = false;
    public bool house3 = false;
    public bool house4 = false;

    public bool tutorial = true;

    public move_particles[] effect_particles;

    public GameObject soundEffect;
    void Start()
    {
        // Start hides the jump indicator and the minimap's canvas while the puzzle is shown.
        GameObject.Find("Jump Indicator").SetActive(false);
        SingletonForScripts <References>.Instance.MiniMapUI.GetComponentInParent<Canvas>().enabled = false;
    }

    void Update()
    {



    }
    public void closeTutorial()
    {
        Destroy(GameObject.Find("help_Panel"));
    }

    void switchscene()
    {
        GameObject.Find("SparksElectrical").SetActive(false);
        FindObjectOfType<restoring_electricity>().leveldone();
        Destroy(this.gameObject);
    }
    public void isPuzzleDone()
    {

        // Only the four flags are checked, so check_houses must run first for new connections to
        // count here.
        if (house1 && house2 && house3 && house4)
        {
            Invoke("switchscene", 4f);
        }
    }
    public void onPause()
    {
        FindObjectOfType<MenuManager>().OnButtonPress("Pause");
    }
    public void check_houses()
    {
        if (!house1)
        {
            // allConnected is true only if every wire is connected. An empty array leaves it false, so
            // that house never lights.
            bool allConnected = false;
            // For example, with three wires where the second is unconnected, the first sets the
            // flag true and the second resets it to false and breaks. house1 then stays unlit
            // until a later call finds all three connected.
            foreach (GameObject graph in house1_wires)
            {
                if (graph.GetComponent<PipeObject>().isConnected)
                {
                    allConnected = true;
                }
                else
                {
                    allConnected = false;
                    break;
                }
            }

            if (allConnected)
            {
                house1 = true;
                foreach (GameObject graph in house1_wires)
                {
                    // Turning off raycastTarget stops UI raycasts from hitting a finished wire.
                    graph.GetComponent<Image>().raycastTarget = false;
                    // The sprite comes from each wire's own PipeObject.connected.
                    graph.GetComponent<Image>().sprite = graph.GetComponent<PipeObject>().connected;
                }

                H1.GetComponent<Image>().sprite = lightedHouses;

                move_particles curParticle = getParticle();
                curParticle.gameObject.SetActive(true);
                // Each house sets a different flag on its particle: house1 sets house2, house2
                // sets house4, house3 sets house3, and house4 sets house1.
                curParticle.house2 = true;
                soundEffect.GetComponent<AudioSource>().enabled = true;
            }

        }

        if (!house2)
        {
            bool allConnected = false;
            foreach (GameObject graph in house2_wires)
            {
                if (graph.GetComponent<PipeObject>().isConnected)
                {
                    allConnected = true;
                }
                else
                {
                    allConnected = false;
                    break;
                }
            }

            if (allConnected)
            {
                house2 = true;
                foreach (GameObject graph in house2_wires)
                {
                    graph.GetComponent<Image>().raycastTarget = false;
                    graph.GetComponent<Image>().sprite = graph.GetComponent<PipeObject>().connected;
                }

                H2.GetComponent<Image>().sprite = lightedHouses;
                move_particles curParticle = getParticle();
                curParticle.gameObject.SetActive(true);
                curParticle.house4 = true;
                soundEffect.GetComponent<AudioSource>().enabled = true;

            }

        }
        if (!house3)
        {
            bool allConnected = false;
            foreach (GameObject graph in house3_wires)
            {
                if (graph.GetComponent<PipeObject>().isConnected)
                {
                    allConnected = true;
                }
                else
                {
                    allConnected = false;
                    break;
                }
            }

            if (allConnected)
            {
                house3 = true;
                foreach (GameObject graph in house3_wires)
                {
                    graph.GetComponent<Image>().raycastTarget = false;
                    graph.GetComponent<Image>().sprite = graph.GetComponent<PipeObject>().connected;
                }

                H3.GetComponent<Image>().sprite = lightedHouses;

                move_particles curParticle = getParticle();
                curParticle.gameObject.SetActive(true);
                curParticle.house3 = true;
                soundEffect.GetComponent<AudioSource>().enabled = true;

            }

        }
        if (!house4)
        {
            bool allConnected = false;
            foreach (GameObject graph in house4_wires)
            {
                if (graph.GetComponent<PipeObject>().isConnected)
                {
                    allConnected = true;
                }
                else
                {
                    allConnected = false;
                    break;
                }
            }

            if (allConnected)
            {
                house4 = true;
                foreach (GameObject graph in house4_wires)
                {
                    graph.GetComponent<Image>().raycastTarget = false;
                    graph.GetComponent<Image>().sprite = graph.GetComponent<PipeObject>().connected;
                }

                H4.GetComponent<Image>().sprite = lightedHouses;
                move_particles curParticle = getParticle();
                curParticle.gameObject.SetActive(true);
                curParticle.house1 = true;
                soundEffect.GetComponent<AudioSource>().enabled = true;

            }

        }

    }

    move_particles getParticle()
    {
        // Returns the first effect not active in the hierarchy, or null when all are active.
        // Activating the effect in check_houses is what takes it out of the pool.
        for (int i = 0; i < effect_particles.Length; i++)
        {
            if (!effect_particles[i].gameObject.activeInHierarchy)
            {
                return effect_particles[i];
            }
        }

        return null;
    }
}
