/*
 * Carries a picture's result code, its id and a 512-byte UTF-8 url buffer. The constructor builds
 * a reply locally, and unpackMsgBody fills the same fields from a received one, in the order
 * packMsgBody writes them.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 图片地址回复：4 (result) + 4 (picture id) + 512 (url) = 520 bytes.
    /// </summary>
    public class WPServer_Picture_Resp : BasePacker
    {
        public const int _SIZE = 4 + 4 + 512;

        public int iRes;
        public int iPicID;
        private byte[] strUrl = new byte[512];

        public WPServer_Picture_Resp()
        {
        }

        public WPServer_Picture_Resp(bool success, int picId, string url)
        {
            // Maps the flag onto the result code, 0 for success and 1 for failure, which Success
            // reads back.
            iRes = success ? 0 : 1;
            iPicID = picId;
            // The url bytes are written from index 0, and the rest of the fresh buffer stays zero.
            Utils.Utf8StringToUtf8Bytes(url).CopyTo(strUrl, 0);
        }

        public bool Success { get { return iRes == 0; } }

        public string StrUrl { get { return Utils.Utf8BytesToUtf8String(strUrl); } }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(iPicID);
            packField(strUrl);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(ref iPicID);
            unpackField(strUrl);
        }

        public override string ToString()
        {
            return string.Format("{0}: Success={1}, iPicID={2}, StrUrl={3}", base.ToString(), Success, iPicID, StrUrl);
        }
    }
}
