namespace Assets.Scripts.Constants
{
    /// <summary>
    /// Names shared by the scripts; a scene is loaded by its enum name.
    /// </summary>
    public static class Constants
    {
        public enum Scenes { Shop }
    }
}
