/// <summary>
/// The level being played, counted from 1.
/// </summary>
public static class MApplication
{
    public static int CurrentLevel = 1;
}
