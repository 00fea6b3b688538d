/*
 * Carries a machine number in a 65-byte zero-padded buffer and a game id, 65 + 2 = 67 bytes. The
 * text buffer is written before the ushort, and unpackMsgBody reads them in that same order.
 */
namespace Eldeto.Common
{
    public class WRServer_GetRegInfo_Req : BasePacker
    {
        public const int _SIZE = 67;

        private byte[] _machineNumber = new byte[65];
        public ushort gameId;

        public WRServer_GetRegInfo_Req()
        {
        }

        public WRServer_GetRegInfo_Req(string machineNumber, ushort gameId)
        {
            this.machineNumber = machineNumber;
            this.gameId = gameId;
        }

        public string machineNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_machineNumber); }
            set
            {
                // At most 64 bytes are kept, so the final byte stays zero. For example, a 70-byte
                // value is cut to its first 64 bytes. Null is stored as empty.
                System.Array.Clear(_machineNumber, 0, _machineNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _machineNumber, data.Length < _machineNumber.Length - 1 ? data.Length : _machineNumber.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(_machineNumber);
            packField(gameId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(_machineNumber);
            unpackField(ref gameId);
        }
    }
}
