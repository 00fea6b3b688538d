/*
 * Requests login info for a device: a 65-byte UTF-8 device-number buffer followed by a 2-byte
 * gameId, 67 bytes in all.
 */
namespace Eldeto.Common
{
    public class WPServer_GetLoginInfo_Req : BasePacker
    {
        public const int _SIZE = 67;

        private byte[] _DEVICE_NUMBERmachineNumber = new byte[65];
        public ushort gameId;

        public WPServer_GetLoginInfo_Req()
        {
        }

        /// <summary>
        /// The device number passes through the property setter, so the constructor applies the
        /// same clearing and truncation.
        /// </summary>
        public WPServer_GetLoginInfo_Req(string DEVICE_NUMBERmachineNumber, ushort gameId)
        {
            this.DEVICE_NUMBERmachineNumber = DEVICE_NUMBERmachineNumber;
            this.gameId = gameId;
        }

        public string DEVICE_NUMBERmachineNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_DEVICE_NUMBERmachineNumber); }
            set
            {
                // Clearing first drops bytes from a longer earlier value. At most 64 bytes are
                // then copied, so a 70-byte value keeps 64 bytes and the last byte stays zero.
                System.Array.Clear(_DEVICE_NUMBERmachineNumber, 0, _DEVICE_NUMBERmachineNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _DEVICE_NUMBERmachineNumber, data.Length < _DEVICE_NUMBERmachineNumber.Length - 1 ? data.Length : _DEVICE_NUMBERmachineNumber.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(_DEVICE_NUMBERmachineNumber);
            packField(gameId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(_DEVICE_NUMBERmachineNumber);
            unpackField(ref gameId);
        }
    }
}
