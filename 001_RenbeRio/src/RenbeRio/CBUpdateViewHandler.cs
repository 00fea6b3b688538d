namespace RenbeRio
{
    /// <summary>
    /// A controller passes its notifications to the registered views through this handler.
    /// </summary>
    public delegate void CBUpdateViewHandler(NotifyType notifyType, object obj);
}
