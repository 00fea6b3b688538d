/*
 * Carries the outcome of an account check as a 4-byte result code followed by a fixed 128-byte
 * UTF-8 failure text. The body is written and read in that order, and Success and FailInfo decode
 * the raw fields on every access.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 验证账号的回复：4 (result) + 128 (failure text).
    /// </summary>
    public class WPServer2_Verification_Account_Resp : BasePacker
    {
        public const int _SIZE = 4 + 128;

        public int iRes;
        private byte[] strFailInfo = new byte[128];

        public WPServer2_Verification_Account_Resp()
        {
        }

        public WPServer2_Verification_Account_Resp(bool success, string failInfo = "")
        {
            // Only 0 counts as success, here and in Success, so any nonzero code received from the
            // other side also reads as failure.
            iRes = success ? 0 : 1;
            // CopyTo writes from index 0 without truncating, so a failInfo longer than 128 bytes
            // makes CopyTo throw.
            Utils.Utf8StringToUtf8Bytes(failInfo).CopyTo(strFailInfo, 0);
        }

        public bool Success { get { return iRes == 0; } }

        public string FailInfo { get { return Utils.Utf8BytesToUtf8String(strFailInfo); } }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(strFailInfo);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(strFailInfo);
        }

        public override string ToString()
        {
            return string.Format("{0}: Success={1}, FailInfo={2}", base.ToString(), Success, FailInfo);
        }
    }
}
