/*
 * Counts the named antenna through NamedItemsTask; unknown or repeated names are ignored.
 */
using UnityEngine;

public class Level12bManager : NamedItemsTask
{
    public void OnAntennaHit(string name)
    {
        Count(name);
    }
}
