/*
 * Packs a money operation request: user and game ids, an EM_SAFEBOX_OP, a 64-bit amount, a 33-byte
 * UTF-8 psw buffer and two integers. The psw property clips the text to 32 bytes and zero-pads the
 * rest. Packing and unpacking walk the fields in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_SafeboxMoney_Req : BasePacker
    {
        /// <summary>
        /// 59 = 4 (userId) + 2 (gameId) + 4 (op) + 8 (opNum) + 33 (psw buffer) + 4 + 4 (userData0,
        /// userData1). The total counts the enum op as four bytes.
        /// </summary>
        public const int _SIZE = 59;

        public uint userId;
        public ushort gameId;
        /// <summary>
        /// The enum is packed directly rather than as an int field, so its width is counted in
        /// _SIZE as four bytes.
        /// </summary>
        public EM_SAFEBOX_OP op;
        public long opNum;
        private byte[] _psw = new byte[33];
        public int userData0;
        public int userData1;

        public WPServer2_SafeboxMoney_Req()
        {
        }

        public WPServer2_SafeboxMoney_Req(uint userId, ushort gameId, EM_SAFEBOX_OP op, long opNum, string psw, int userData0, int userData1)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.op = op;
            this.opNum = opNum;
            this.psw = psw;
            this.userData0 = userData0;
            this.userData1 = userData1;
        }

        public string psw
        {
            get { return Utils.Utf8BytesToUtf8String(_psw); }
            set
            {
                // The clear-then-copy leaves at most 32 text bytes followed by zeros. For example,
                // "abc" becomes 3 bytes plus 30 zero bytes.
                System.Array.Clear(_psw, 0, _psw.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _psw, data.Length < _psw.Length - 1 ? data.Length : _psw.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(op);
            packField(opNum);
            packField(_psw);
            packField(userData0);
            packField(userData1);
        }

        /// <summary>
        /// Must follow packMsgBody's order exactly. The 8-byte opNum comes before the psw buffer.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref op);
            unpackField(ref opNum);
            unpackField(_psw);
            unpackField(ref userData0);
            unpackField(ref userData1);
        }
    }
}
