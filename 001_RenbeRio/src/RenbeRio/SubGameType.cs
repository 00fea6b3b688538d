namespace RenbeRio
{
    /// <summary>
    /// Buildin is 0 and the default; AssetBundle is 1.
    /// </summary>
    public enum SubGameType
    {
        Buildin,
        AssetBundle,
    }
}
