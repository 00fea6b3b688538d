namespace Eldeto.Common
{
    /// <summary>
    /// 第二版修改个人信息协议的回复, in the layout of WPServer_Modify_Info_Res: 1 (step bits) + 4
    /// (result code) + 128 (failure text). BaseModule.OnModifyInfo reads it as the older reply.
    /// </summary>
    public class WPServer_Modify_Info_Resp : WPServer_Modify_Info_Res
    {
        new public const int _SIZE = 1 + 4 + 128;

        public WPServer_Modify_Info_Resp()
        {
        }

        public WPServer_Modify_Info_Resp(byte step, bool success, string failInfo = "")
        {
            byStep = step;
            Success = success;
            FailInfo = failInfo;
        }

        protected override void packMsgBody()
        {
            packField(byStep);
            packField(iRes);
            packField(strFailInfo);
        }
    }
}
