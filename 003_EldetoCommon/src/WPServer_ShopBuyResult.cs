/*
 * Purchase result of iRes, an item id and a failure text, written and read in that order; the
 * constructor maps a bool to iRes and Success maps it back.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 购买结果：4 (result) + 4 (item id) + 128 (failure text).
    /// </summary>
    public class WPServer_ShopBuyResult : BasePacker
    {
        public const int _SIZE = 4 + 4 + 128;

        public int iRes;
        public int id;
        private byte[] strFailInfo = new byte[128];

        public WPServer_ShopBuyResult()
        {
        }

        public WPServer_ShopBuyResult(bool success, int itemId, string failInfo = "")
        {
            // true becomes 0 and false 1; Success treats only 0 as success, so any nonzero code
            // read from the wire counts as failure.
            iRes = success ? 0 : 1;
            id = itemId;
            // The encoded failInfo must fit in 128 bytes, because CopyTo throws when the
            // destination is too short; bytes after it stay zero in the fresh array.
            Utils.Utf8StringToUtf8Bytes(failInfo).CopyTo(strFailInfo, 0);
        }

        public bool Success { get { return iRes == 0; } }

        public string FailInfo { get { return Utils.Utf8BytesToUtf8String(strFailInfo); } }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(id);
            packField(strFailInfo);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(ref id);
            unpackField(strFailInfo);
        }

        public override string ToString()
        {
            return string.Format("{0}: Success={1}, id={2}, FailInfo={3}", base.ToString(), Success, id, FailInfo);
        }
    }
}
