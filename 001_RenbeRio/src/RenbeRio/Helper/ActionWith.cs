namespace RenbeRio.Helper
{
    /// <summary>
    /// An action run with a component found on a GameObject.
    /// </summary>
    public delegate void ActionWith<T>(T component) where T : UnityEngine.Component;
}
