/*
 * Packs a user id, a 16-bit game id, two 33-byte UTF-8 text buffers (oldPsw and newPsw) and two
 * integers. The string properties clip the text and zero-pad each buffer. The constructor sets
 * them through those properties, so packMsgBody only has to write fields in order, and
 * unpackMsgBody restores them in the same order into the existing buffers.
 */
namespace Eldeto.Common
{
    public class WPServer2_SafeBox_Psw_Req : BasePacker
    {
        /// <summary>
        /// 80 = 4 (userId) + 2 (gameId) + 33 + 33 (oldPsw, newPsw) + 4 + 4 (userData0, userData1).
        /// </summary>
        public const int _SIZE = 80;

        public uint userId;
        public ushort gameId;
        /// <summary>
        /// A 33-byte buffer holds at most 32 text bytes. The final byte is always left zero by the
        /// setter.
        /// </summary>
        private byte[] _oldPsw = new byte[33];
        private byte[] _newPsw = new byte[33];
        public int userData0;
        public int userData1;

        public WPServer2_SafeBox_Psw_Req()
        {
        }

        public WPServer2_SafeBox_Psw_Req(uint userId, ushort gameId, string oldPsw, string newPsw, int userData0, int userData1)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.oldPsw = oldPsw;
            this.newPsw = newPsw;
            this.userData0 = userData0;
            this.userData1 = userData1;
        }

        public string oldPsw
        {
            get { return Utils.Utf8BytesToUtf8String(_oldPsw); }
            set
            {
                // The buffer is cleared first so no part of a previous value stays behind. Then at
                // most 32 encoded bytes are copied, so a 40-byte string keeps its first 32, and
                // null is stored as empty text.
                System.Array.Clear(_oldPsw, 0, _oldPsw.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _oldPsw, data.Length < _oldPsw.Length - 1 ? data.Length : _oldPsw.Length - 1);
            }
        }

        public string newPsw
        {
            get { return Utils.Utf8BytesToUtf8String(_newPsw); }
            set
            {
                System.Array.Clear(_newPsw, 0, _newPsw.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _newPsw, data.Length < _newPsw.Length - 1 ? data.Length : _newPsw.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(_oldPsw);
            packField(_newPsw);
            packField(userData0);
            packField(userData1);
        }

        /// <summary>
        /// The field order must match packMsgBody. The two text buffers follow the 6 bytes of
        /// userId and gameId, so a wrong order misplaces every later field.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(_oldPsw);
            unpackField(_newPsw);
            unpackField(ref userData0);
            unpackField(ref userData1);
        }
    }
}
