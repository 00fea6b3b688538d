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
        // HelperHttp reports a completed post as Success; ActivityController reads it as OK and
        // ShopController as Succeed.
        OK = Success,
        Succeed = Success,
    }
}
