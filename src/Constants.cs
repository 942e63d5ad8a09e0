/// <summary>
/// Holds one shared static int, selectedLevel, which starts at 0.
/// </summary>
public static class Constants
{
    public static int selectedLevel;
}
