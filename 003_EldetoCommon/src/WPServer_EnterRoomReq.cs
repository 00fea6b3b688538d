/*
 * Builds the room-entry request: two enum choices, three UTF-8 text buffers (name, password,
 * password MD5), a raw 16-byte serial, and user, server, address and game identifiers, in a
 * 165-byte body. Callers fill the public fields directly and set the text through the Name,
 * Password and PasswordMd5 properties. packMsgBody and unpackMsgBody then walk all fields in one
 * fixed order.
 */
namespace Eldeto.Common
{
    public class WPServer_EnterRoomReq : BasePacker
    {
        public const int _SIZE = 165;

        public EM_EnterRoomMethod EnterRoomMethod;
        public EM_EnterRoomType EnterRoomType;
        /// <summary>
        /// The three text buffers take 49 + 33 + 33 bytes and SerialNumberJY takes 16, which is 131
        /// of the body's 165 bytes.
        /// </summary>
        private byte[] _Name = new byte[49];
        private byte[] _Password = new byte[33];
        private byte[] _PasswordMd5 = new byte[33];
        /// <summary>
        /// SerialNumberJY has no string property, so callers write its 16 bytes themselves and it
        /// is packed as is.
        /// </summary>
        public byte[] SerialNumberJY = new byte[16];
        public byte bRoomType;
        public uint dwRight;
        public uint m_dwIP;
        public uint m_dwPort;
        public ushort m_wHallGameID;
        public ushort sGameId;
        public uint serverID;
        public uint userID;
        public uint userID_dynamic;
        public byte userLogo;
        public ushort wSort;

        public WPServer_EnterRoomReq()
        {
        }

        public string Name
        {
            get { return Utils.Utf8BytesToUtf8String(_Name); }
            set
            {
                // Clearing first drops bytes from a longer earlier name. At most 48 bytes are then
                // copied, which keeps the last byte zero, and null is stored as an empty name.
                System.Array.Clear(_Name, 0, _Name.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _Name, data.Length < _Name.Length - 1 ? data.Length : _Name.Length - 1);
            }
        }

        public string Password
        {
            get { return Utils.Utf8BytesToUtf8String(_Password); }
            set
            {
                // This follows the same rule as Name with a 33-byte buffer: up to 32 bytes are
                // kept, so a 40-byte value loses its last 8.
                System.Array.Clear(_Password, 0, _Password.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _Password, data.Length < _Password.Length - 1 ? data.Length : _Password.Length - 1);
            }
        }

        public string PasswordMd5
        {
            get { return Utils.Utf8BytesToUtf8String(_PasswordMd5); }
            set
            {
                System.Array.Clear(_PasswordMd5, 0, _PasswordMd5.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _PasswordMd5, data.Length < _PasswordMd5.Length - 1 ? data.Length : _PasswordMd5.Length - 1);
            }
        }

        /// <summary>
        /// This order must stay identical to the one in unpackMsgBody, so that each value is read
        /// back into the field it came from.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(EnterRoomMethod);
            packField(EnterRoomType);
            packField(_Name);
            packField(_Password);
            packField(_PasswordMd5);
            packField(SerialNumberJY);
            packField(bRoomType);
            packField(dwRight);
            packField(m_dwIP);
            packField(m_dwPort);
            packField(m_wHallGameID);
            packField(sGameId);
            packField(serverID);
            packField(userID);
            packField(userID_dynamic);
            packField(userLogo);
            packField(wSort);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref EnterRoomMethod);
            unpackField(ref EnterRoomType);
            unpackField(_Name);
            unpackField(_Password);
            unpackField(_PasswordMd5);
            unpackField(SerialNumberJY);
            unpackField(ref bRoomType);
            unpackField(ref dwRight);
            unpackField(ref m_dwIP);
            unpackField(ref m_dwPort);
            unpackField(ref m_wHallGameID);
            unpackField(ref sGameId);
            unpackField(ref serverID);
            unpackField(ref userID);
            unpackField(ref userID_dynamic);
            unpackField(ref userLogo);
            unpackField(ref wSort);
        }
    }
}
