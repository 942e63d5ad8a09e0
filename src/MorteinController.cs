/*
 * SprayMortein freezes the player and starts the spray; EndLevel stops the spray, frees the player
 * and completes the task.
 */
using UnityEngine;

public class MorteinController : MonoBehaviour
{
    // The spray whose particles hit the fire.
    public ParticleSystem spray;

    public void SprayMortein()
    {
        // isBusy stops PlayerController movement until EndLevel clears it.
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
        spray.Play();
    }

    public void EndLevel()
    {
        spray.Stop();
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
