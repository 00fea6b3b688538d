/*
 * Item-use request of an int and a 49-byte text buffer filled through the param property, packed
 * and unpacked in that order.
 */
namespace Eldeto.Common
{
    public class WPServer_UseItemReqWithStr : BasePacker
    {
        /// <summary>
        /// 4 + 49 = 53.
        /// </summary>
        public const int _SIZE = 53;

        public int itemId;
        private byte[] _param = new byte[49];

        public WPServer_UseItemReqWithStr()
        {
        }

        public WPServer_UseItemReqWithStr(int itemId, string param)
        {
            this.itemId = itemId;
            this.param = param;
        }

        public string param
        {
            get { return Utils.Utf8BytesToUtf8String(_param); }
            set
            {
                System.Array.Clear(_param, 0, _param.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _param, data.Length < _param.Length - 1 ? data.Length : _param.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(itemId);
            packField(_param);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref itemId);
            unpackField(_param);
        }
    }
}
