/*
 * Declares only the nested SoundState enum of sound names; the class has no other members.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Members are numbered from 0 upward in order, so TennisHitSound is 0 and WoodenVD is 19.
    /// </summary>
    public enum SoundState
    {
        TennisHitSound,
        GRILL,
        SNOWSHOVEL,
        CARENGINE,
        CARHIT,
        DRESSCLICK,
        WATERLEAK,
        JOGGING,
        BOXING,
        ROTATEANTENNA,
        CARHORN,
        BUGSPRAYSOUND,
        ROBERRYBG,
        SCREAMSOUND,
        PUNCHVD,
        THIEFHIT,
        SNOWBALLHIT,
        CARSTART,
        BIRD,
        WoodenVD
    }
}
