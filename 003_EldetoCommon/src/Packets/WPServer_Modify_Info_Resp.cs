namespace Eldeto.Common
{
    /// <summary>
    /// Reply to the second-version modify request; the same layout as WPServer_Modify_Info_Res:1 (step bits) + 4 (result
    /// code) + 128 (failure text).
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
