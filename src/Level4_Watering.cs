using UnityEngine;

public class Level4_Watering : Level4_Seeds
{
    // Watering walks the dad over the same points as planting.
    public void WateringDone()
    {
        Seedingdone();
    }
}
