/*
 * Packs a result code, a user id and a failure text, and exposes Success and FailInfo for reading.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 通过帐号和手机号请求验证码的回复：4 (result) + 4 (user id) + 128 (failure text).
    /// </summary>
    public class WRServer_Mobile_CheckCode_Resp : BasePacker
    {
        public const int _SIZE = 4 + 4 + 128;

        public int iRes;
        public uint userId;
        private byte[] strFailInfo = new byte[128];

        public WRServer_Mobile_CheckCode_Resp()
        {
        }

        /// <summary>
        /// The failure text is copied with CopyTo and not cut to fit. Encoded text over 128 bytes
        /// makes CopyTo throw, and shorter text leaves the rest of the new array zero.
        /// </summary>
        public WRServer_Mobile_CheckCode_Resp(bool success, uint uid, string failInfo = "")
        {
            iRes = success ? 0 : 1;
            userId = uid;
            Utils.Utf8StringToUtf8Bytes(failInfo).CopyTo(strFailInfo, 0);
        }

        /// <summary>
        /// Any nonzero iRes read from the wire counts as failure, not only 1.
        /// </summary>
        public bool Success { get { return iRes == 0; } }

        public string FailInfo { get { return Utils.Utf8BytesToUtf8String(strFailInfo); } }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(userId);
            packField(strFailInfo);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(ref userId);
            unpackField(strFailInfo);
        }

        public override string ToString()
        {
            return string.Format("{0}: Success={1}, userId={2}, FailInfo={3}", base.ToString(), Success, userId, FailInfo);
        }
    }
}
