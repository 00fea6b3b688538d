namespace Eldeto.Common
{
    /// <summary>
    /// Outcome of a third-party login authorisation on the phone.
    /// </summary>
    public enum EM_ThirdLoginOathRes
    {
        Success,
        Cancle,
        Fail,
    }
}
