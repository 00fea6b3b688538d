/*
 * Shop configuration request of a shop-type enum, an int and a 49-byte text buffer filled through
 * the carrier property, packed and unpacked in that order.
 */
namespace Eldeto.Common
{
    public class WPServer_ShopConfigReq : BasePacker
    {
        /// <summary>
        /// 57 = enum + 4 + 49, so the ENUM_SHOP_TYPE field is counted as 4 bytes.
        /// </summary>
        public const int _SIZE = 57;

        public ENUM_SHOP_TYPE shopType;
        public int param1;
        private byte[] _carrier = new byte[49];

        public WPServer_ShopConfigReq()
        {
        }

        public WPServer_ShopConfigReq(ENUM_SHOP_TYPE shopType, int param1, string carrier)
        {
            this.shopType = shopType;
            this.param1 = param1;
            this.carrier = carrier;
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
            packField(shopType);
            packField(param1);
            packField(_carrier);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref shopType);
            unpackField(ref param1);
            unpackField(_carrier);
        }
    }
}
