namespace Eldeto.Common
{
    /// <summary>
    /// 注册服务器找回密码的响应 (5,41): the hall's reset reply, as HallModule and the UI read it.
    /// </summary>
    public class WRServer_Mobile_Reset_Psw_Resp : WPServer_Mobile_Reset_Psw_Resp
    {
        public new const int _SIZE = WPServer_Mobile_Reset_Psw_Resp._SIZE;
    }
}
