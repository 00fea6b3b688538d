/*
 * Request to reset a password through a phone number: 4 (user id) + 33 (password) + 16 (phone
 * number) + 16 (check code) = 69 bytes. The constructor goes through the three string setters,
 * which copy UTF-8 text into zero-filled buffers. The pack and unpack methods keep the same field
 * order, so changing one side alone shifts every later field.
 */
namespace Eldeto.Common
{
    public class WPServer_Mobile_Reset_Psw_Req : BasePacker
    {
        public const int _SIZE = 69;

        public uint userID;
        private byte[] _password = new byte[33];
        private byte[] _phoneNumber = new byte[16];
        private byte[] _checkCode = new byte[16];

        public WPServer_Mobile_Reset_Psw_Req()
        {
        }

        public WPServer_Mobile_Reset_Psw_Req(uint userID, string password, string phoneNumber, string checkCode)
        {
            this.userID = userID;
            this.password = password;
            this.phoneNumber = phoneNumber;
            this.checkCode = checkCode;
        }

        public string password
        {
            get { return Utils.Utf8BytesToUtf8String(_password); }
            set
            {
                // Clearing before the copy leaves no tail from an earlier, longer value. The copy
                // stops at Length - 1 (32 bytes here), so the last byte is always zero, and a null
                // value becomes empty.
                System.Array.Clear(_password, 0, _password.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _password, data.Length < _password.Length - 1 ? data.Length : _password.Length - 1);
            }
        }

        public string phoneNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_phoneNumber); }
            set
            {
                // Same truncation rule: a 16-byte buffer holds at most 15 bytes, so an 18-digit
                // number keeps only its first 15 digits.
                System.Array.Clear(_phoneNumber, 0, _phoneNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _phoneNumber, data.Length < _phoneNumber.Length - 1 ? data.Length : _phoneNumber.Length - 1);
            }
        }

        public string checkCode
        {
            get { return Utils.Utf8BytesToUtf8String(_checkCode); }
            set
            {
                // The check code is also capped at 15 bytes; a 6-digit code uses 6 of them and the
                // other 10 stay zero.
                System.Array.Clear(_checkCode, 0, _checkCode.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _checkCode, data.Length < _checkCode.Length - 1 ? data.Length : _checkCode.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userID);
            packField(_password);
            packField(_phoneNumber);
            packField(_checkCode);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userID);
            unpackField(_password);
            unpackField(_phoneNumber);
            unpackField(_checkCode);
        }
    }
}
