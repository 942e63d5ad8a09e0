/*
 * Counts each picked item by name through NamedItemsTask; repeated names are ignored.
 */
using UnityEngine;

public class Level13Manager : NamedItemsTask
{
    public void OnItemPicked(string name)
    {
        Count(name);
    }
}
