/*
 * Request of an int type plus two fixed text buffers of 256 and 49 bytes; the userinfo and carrier
 * properties convert strings into them, and the pack and unpack methods move type, userinfo and
 * carrier in that order.
 */
namespace Eldeto.Common
{
    public class WPServer_ShopBuyWithStrReq : BasePacker
    {
        /// <summary>
        /// 4 + 256 + 49 = 309.
        /// </summary>
        public const int _SIZE = 309;

        public int type;
        private byte[] _userinfo = new byte[256];
        private byte[] _carrier = new byte[49];

        public WPServer_ShopBuyWithStrReq()
        {
        }

        public WPServer_ShopBuyWithStrReq(int type, string userinfo, string carrier)
        {
            this.type = type;
            this.userinfo = userinfo;
            this.carrier = carrier;
        }

        public string userinfo
        {
            get { return Utils.Utf8BytesToUtf8String(_userinfo); }
            set
            {
                System.Array.Clear(_userinfo, 0, _userinfo.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _userinfo, data.Length < _userinfo.Length - 1 ? data.Length : _userinfo.Length - 1);
            }
        }

        public string carrier
        {
            get { return Utils.Utf8BytesToUtf8String(_carrier); }
            set
            {
                System.Array.Clear(_carrier, 0, _carrier.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _carrier, data.Length < _carrier.Length - 1 ? data.Length : _carrier.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(type);
            packField(_userinfo);
            packField(_carrier);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref type);
            unpackField(_userinfo);
            unpackField(_carrier);
        }
    }
}
