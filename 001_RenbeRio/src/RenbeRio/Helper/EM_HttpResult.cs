namespace RenbeRio.Helper
{
    public enum EM_HttpResult
    {
        None,
        UrlIsNull,
        IllegalUrl,
        RequestNull,
        ResponseNull,
        ResponseStreamNull,
        Exception,
        TimeOut,
        NetworkFail,
        ServiceError,
        ParseRespException,
        Success,
        OK,
        Succeed,
    }
}
