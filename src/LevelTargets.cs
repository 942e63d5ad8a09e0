/*
 * Shows one target marker at a time and points the scene's direction arrow at it, if an arrow
 * exists.
 */
using UnityEngine;

public class LevelTargets : MonoBehaviour
{
    // The level's target markers, in order.
    public GameObject[] targets;
    /// <summary>
    /// Starts at 0. AssignTarget moves it forward with no wrap, so it needs a following marker to
    /// exist.
    /// </summary>
    int currentTarget;

    public void EnableTarget()
    {
        targets[currentTarget].SetActive(true);
        // The arrow is optional; without one, only the marker itself is toggled.
        DirectionalArrowController arrow = FindObjectOfType<DirectionalArrowController>();
        if (arrow)
            arrow.target = targets[currentTarget].transform;
    }

    public void DisableTarget()
    {
        targets[currentTarget].SetActive(false);
        DirectionalArrowController arrow = FindObjectOfType<DirectionalArrowController>();
        if (arrow)
            arrow.target = null;
    }

    public void AssignTarget()
    {
        // The old marker is hidden and the arrow cleared before the index moves, then the next
        // marker is shown and aimed at.
        DisableTarget();
        currentTarget++;
        EnableTarget();
    }
}
