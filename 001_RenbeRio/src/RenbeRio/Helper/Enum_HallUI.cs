namespace RenbeRio.Helper
{
    /// <summary>
    /// Names of the hall's panels.
    /// </summary>
    public static class Enum_HallUI
    {
        public const string Panel_Hall = "Panel_Hall";
    }
}
