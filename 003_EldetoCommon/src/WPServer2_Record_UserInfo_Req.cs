/*
 * Builds a request body from a user id, three short fixed-width UTF-8 text fields, a uint, four
 * integers and three 256-byte text fields. Every string is set through a property that clears its
 * buffer and copies in at most length − 1 encoded bytes. packMsgBody writes the raw buffers, and
 * unpackMsgBody fills them back in the identical sequence. Text and numbers alternate on the wire,
 * so pack order, unpack order and _SIZE must all change together.
 */
namespace Eldeto.Common
{
    public class WPServer2_Record_UserInfo_Req : BasePacker
    {
        /// <summary>
        /// 955 = 4 (uid) + 49 + 49 + 65 (version, tgid, machineNum) + 4 (sortId) + 16 (data0 to
        /// data3) + 3 × 256 (extInfo1 to extInfo3).
        /// </summary>
        public const int _SIZE = 955;

        public uint uid;
        /// <summary>
        /// The buffer lengths are part of the layout. version and tgid hold up to 48 text bytes,
        /// machineNum up to 64, and each extInfo buffer up to 255, with the final byte left zero.
        /// </summary>
        private byte[] _version = new byte[49];
        private byte[] _tgid = new byte[49];
        private byte[] _machineNum = new byte[65];
        public uint sortId;
        public int data0;
        public int data1;
        public int data2;
        public int data3;
        private byte[] _extInfo1 = new byte[256];
        private byte[] _extInfo2 = new byte[256];
        private byte[] _extInfo3 = new byte[256];

        public WPServer2_Record_UserInfo_Req()
        {
        }

        /// <summary>
        /// The string arguments go through the property setters rather than straight into the
        /// arrays. This is how oversized text gets clipped and null becomes empty text before
        /// anything is packed.
        /// </summary>
        public WPServer2_Record_UserInfo_Req(uint uid, string version, string tgid, string machineNum, uint sortId, int data0, int data1, int data2, int data3, string extInfo1, string extInfo2, string extInfo3)
        {
            this.uid = uid;
            this.version = version;
            this.tgid = tgid;
            this.machineNum = machineNum;
            this.sortId = sortId;
            this.data0 = data0;
            this.data1 = data1;
            this.data2 = data2;
            this.data3 = data3;
            this.extInfo1 = extInfo1;
            this.extInfo2 = extInfo2;
            this.extInfo3 = extInfo3;
        }

        public string version
        {
            get { return Utils.Utf8BytesToUtf8String(_version); }
            set
            {
                // Clearing before copying keeps leftover bytes from an earlier, longer value out
                // of the buffer. For example, setting "1.2" after "1.2.345" leaves exactly three
                // text bytes followed by zeros.
                System.Array.Clear(_version, 0, _version.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _version, data.Length < _version.Length - 1 ? data.Length : _version.Length - 1);
            }
        }

        public string tgid
        {
            get { return Utils.Utf8BytesToUtf8String(_tgid); }
            set
            {
                System.Array.Clear(_tgid, 0, _tgid.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _tgid, data.Length < _tgid.Length - 1 ? data.Length : _tgid.Length - 1);
            }
        }

        public string machineNum
        {
            get { return Utils.Utf8BytesToUtf8String(_machineNum); }
            set
            {
                System.Array.Clear(_machineNum, 0, _machineNum.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _machineNum, data.Length < _machineNum.Length - 1 ? data.Length : _machineNum.Length - 1);
            }
        }

        public string extInfo1
        {
            get { return Utils.Utf8BytesToUtf8String(_extInfo1); }
            set
            {
                System.Array.Clear(_extInfo1, 0, _extInfo1.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _extInfo1, data.Length < _extInfo1.Length - 1 ? data.Length : _extInfo1.Length - 1);
            }
        }

        public string extInfo2
        {
            get { return Utils.Utf8BytesToUtf8String(_extInfo2); }
            set
            {
                System.Array.Clear(_extInfo2, 0, _extInfo2.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _extInfo2, data.Length < _extInfo2.Length - 1 ? data.Length : _extInfo2.Length - 1);
            }
        }

        public string extInfo3
        {
            get { return Utils.Utf8BytesToUtf8String(_extInfo3); }
            set
            {
                System.Array.Clear(_extInfo3, 0, _extInfo3.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _extInfo3, data.Length < _extInfo3.Length - 1 ? data.Length : _extInfo3.Length - 1);
            }
        }

        /// <summary>
        /// Each fixed buffer is written whole, padding included, so every text field always takes
        /// its full width on the wire whatever the text length.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(uid);
            packField(_version);
            packField(_tgid);
            packField(_machineNum);
            packField(sortId);
            packField(data0);
            packField(data1);
            packField(data2);
            packField(data3);
            packField(_extInfo1);
            packField(_extInfo2);
            packField(_extInfo3);
        }

        /// <summary>
        /// This has to read fields in exactly the order packMsgBody writes them. Swapping two
        /// entries would shift every later field, for example reading sortId's bytes as part of
        /// machineNum.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref uid);
            unpackField(_version);
            unpackField(_tgid);
            unpackField(_machineNum);
            unpackField(ref sortId);
            unpackField(ref data0);
            unpackField(ref data1);
            unpackField(ref data2);
            unpackField(ref data3);
            unpackField(_extInfo1);
            unpackField(_extInfo2);
            unpackField(_extInfo3);
        }
    }
}
