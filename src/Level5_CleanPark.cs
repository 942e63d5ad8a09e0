using UnityEngine;

// The park level's component: the park-clean story under its second name.
public class Level5_CleanPark : Level5_ParkCleanStory
{
}
