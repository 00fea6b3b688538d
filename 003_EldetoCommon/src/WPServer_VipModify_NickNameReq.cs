/*
 * Nickname-change request of a uint, a 49-byte text buffer filled through nickName, and an int,
 * packed and unpacked in that order.
 */
namespace Eldeto.Common
{
    public class WPServer_VipModify_NickNameReq : BasePacker
    {
        /// <summary>
        /// 4 + 49 + 4 = 57; opt follows the buffer at body offset 53.
        /// </summary>
        public const int _SIZE = 57;

        public uint userId;
        private byte[] _nickName = new byte[49];
        public int opt;

        public WPServer_VipModify_NickNameReq()
        {
        }

        public WPServer_VipModify_NickNameReq(uint userId, string nickName, int opt)
        {
            this.userId = userId;
            this.nickName = nickName;
            this.opt = opt;
        }

        public string nickName
        {
            get { return Utils.Utf8BytesToUtf8String(_nickName); }
            set
            {
                System.Array.Clear(_nickName, 0, _nickName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _nickName, data.Length < _nickName.Length - 1 ? data.Length : _nickName.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(_nickName);
            packField(opt);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(_nickName);
            unpackField(ref opt);
        }
    }
}
