/*
 * Packs a user id followed by one 49-byte UTF-8 text buffer. The version property clips the text
 * to 48 bytes and zero-fills the rest, and unpacking refills that same buffer in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_Record_UserInfo_3rdParty_Req : BasePacker
    {
        /// <summary>
        /// 53 = 4 (userId) + 49 (the version buffer).
        /// </summary>
        public const int _SIZE = 53;

        public uint userId;
        private byte[] _version = new byte[49];

        public WPServer2_Record_UserInfo_3rdParty_Req()
        {
        }

        public WPServer2_Record_UserInfo_3rdParty_Req(uint userId, string version)
        {
            this.userId = userId;
            this.version = version;
        }

        public string version
        {
            get { return Utils.Utf8BytesToUtf8String(_version); }
            set
            {
                System.Array.Clear(_version, 0, _version.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _version, data.Length < _version.Length - 1 ? data.Length : _version.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(_version);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(_version);
        }
    }
}
