using UnityEngine;

public class LevelTargets : MonoBehaviour
{
    // The level's target markers, in order.
    public GameObject[] targets = new GameObject[0];
    public int currentTarget;

    public void EnableTarget()
    {
        if (currentTarget >= targets.Length)
            return;
        targets[currentTarget].SetActive(true);
        DirectionalArrowController arrow = FindObjectOfType<DirectionalArrowController>();
        if (arrow)
            arrow.target = targets[currentTarget].transform;
    }

    public void DisableTarget()
    {
        if (currentTarget < targets.Length)
            targets[currentTarget].SetActive(false);
        DirectionalArrowController arrow = FindObjectOfType<DirectionalArrowController>();
        if (arrow)
            arrow.target = null;
    }

    public void AssignTarget()
    {
        DisableTarget();
        currentTarget++;
        EnableTarget();
    }
}
