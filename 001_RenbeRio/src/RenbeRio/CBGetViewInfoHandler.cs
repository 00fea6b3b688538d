namespace RenbeRio
{
    /// <summary>
    /// A controller asks the registered views for their state through this handler.
    /// </summary>
    public delegate void CBGetViewInfoHandler(ref object obj);
}
