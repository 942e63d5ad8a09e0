using UnityEngine;

public class Level9Manager : NamedItemsTask
{
    // The place of each gift in items, same index.
    public Transform[] places;

    public void OnGiftDropped(string name)
    {
        Count(name);
    }

    protected override void OnCounted(int index)
    {
        items[index].transform.SetParent(places[index]);
        items[index].transform.localPosition = Vector3.zero;
        items[index].transform.localRotation = Quaternion.identity;
    }
}
