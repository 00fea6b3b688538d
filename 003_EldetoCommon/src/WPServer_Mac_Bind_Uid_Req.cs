/*
 * Request that ties a machine number to a user id for one game: 4 (user id) + 2 (game id) + 65
 * (machine number) = 71 bytes. The fields are packed and unpacked in that order.
 */
namespace Eldeto.Common
{
    public class WPServer_Mac_Bind_Uid_Req : BasePacker
    {
        public const int _SIZE = 71;

        public uint userID;
        public ushort gameId;
        private byte[] _machineNumber = new byte[65];

        public WPServer_Mac_Bind_Uid_Req()
        {
        }

        public WPServer_Mac_Bind_Uid_Req(uint userID, ushort gameId, string machineNumber)
        {
            this.userID = userID;
            this.gameId = gameId;
            this.machineNumber = machineNumber;
        }

        public string machineNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_machineNumber); }
            set
            {
                // The whole buffer is cleared first so that a shorter value leaves no bytes of the
                // old one. At most 64 bytes are then copied, so the last byte stays zero, and null
                // is sent as an empty string.
                System.Array.Clear(_machineNumber, 0, _machineNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _machineNumber, data.Length < _machineNumber.Length - 1 ? data.Length : _machineNumber.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userID);
            packField(gameId);
            packField(_machineNumber);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userID);
            unpackField(ref gameId);
            unpackField(_machineNumber);
        }
    }
}
