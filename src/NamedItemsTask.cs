using UnityEngine;

// Counts each of its items once by name; when all are counted the task is done.
public class NamedItemsTask : MonoBehaviour
{
    public GameObject[] items;
    bool[] counted;
    int count;

    protected void Count(string name)
    {
        if (counted == null)
            counted = new bool[items.Length];
        int i = System.Array.FindIndex(items, item => item.name == name);
        if (i < 0 || counted[i])
            return;
        counted[i] = true;
        OnCounted(i);
        count++;
        if (count == items.Length)
            FindObjectOfType<QuestSystem>().TaskComplete(true);
    }

    protected virtual void OnCounted(int index)
    {
        items[index].SetActive(false);
    }
}
