namespace RenbeRio
{
    /// <summary>
    /// The sole member, Panel_Init, is 0 and is the default.
    /// </summary>
    public enum UIViewName
    {
        Panel_Init,
    }
}
