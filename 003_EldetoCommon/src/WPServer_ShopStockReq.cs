/*
 * Stock request with a 49-byte text buffer between two ints; the iParam1 property converts a
 * string into it, and both methods handle type, buffer and channelNum in that order, so the
 * trailing int's position depends on the buffer's fixed size.
 */
namespace Eldeto.Common
{
    public class WPServer_ShopStockReq : BasePacker
    {
        /// <summary>
        /// 4 + 49 + 4 = 57.
        /// </summary>
        public const int _SIZE = 57;

        public int type;
        private byte[] _iParam1 = new byte[49];
        public int channelNum;

        public WPServer_ShopStockReq()
        {
        }

        public WPServer_ShopStockReq(int type, string iParam1, int channelNum)
        {
            this.type = type;
            this.iParam1 = iParam1;
            this.channelNum = channelNum;
        }

        public string iParam1
        {
            get { return Utils.Utf8BytesToUtf8String(_iParam1); }
            set
            {
                System.Array.Clear(_iParam1, 0, _iParam1.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _iParam1, data.Length < _iParam1.Length - 1 ? data.Length : _iParam1.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(type);
            packField(_iParam1);
            packField(channelNum);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref type);
            unpackField(_iParam1);
            unpackField(ref channelNum);
        }
    }
}
