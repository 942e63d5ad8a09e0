/// <summary>
/// Static settings and progress shared by all scripts; LevelsStars holds 18 entries.
/// </summary>
public static class UserPrefs
{
    public static bool isSound = true;
    public static int[] LevelsStars = new int[18];
    public static int restartedCarPuzzle;
    public static SitInsideCar CurrentCarInPlayerUse;
}
