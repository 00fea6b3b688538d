/*
 * Carries a user id, three fixed-width UTF-8 text fields and four integers as one request body.
 * The constructor sets each string through its property, which clips the text and zero-pads it
 * into its buffer. packMsgBody then writes the buffers as they are. unpackMsgBody reads the same
 * fields in the same order back into the existing buffers, and the properties decode them whenever
 * they are read.
 */
namespace Eldeto.Common
{
    public class WPServer2_RealName_Req : BasePacker
    {
        /// <summary>
        /// 374 = 4 (uid) + 49 + 49 + 256 (the three text buffers) + 4 × 4 (data0 to data3). It has
        /// to change whenever a field is added, removed or resized.
        /// </summary>
        public const int _SIZE = 374;

        public uint uid;
        /// <summary>
        /// These buffer lengths fix the wire layout. Each buffer holds at most length − 1 text
        /// bytes, so 49 allows 48 and 256 allows 255.
        /// </summary>
        private byte[] _realName = new byte[49];
        private byte[] _idCard = new byte[49];
        private byte[] _extentInfo = new byte[256];
        public int data0;
        public int data1;
        public int data2;
        public int data3;

        public WPServer2_RealName_Req()
        {
        }

        public WPServer2_RealName_Req(uint uid, string realName, string idCard, string extentInfo, int data0, int data1, int data2, int data3)
        {
            this.uid = uid;
            this.realName = realName;
            this.idCard = idCard;
            this.extentInfo = extentInfo;
            this.data0 = data0;
            this.data1 = data1;
            this.data2 = data2;
            this.data3 = data3;
        }

        public string realName
        {
            get { return Utils.Utf8BytesToUtf8String(_realName); }
            set
            {
                // Clearing first keeps bytes of a longer earlier value from staying behind the new
                // one. The copy stops at Length − 1, so a 60-byte encoding keeps its first 48
                // bytes and the last byte stays zero. A null value is stored as empty text.
                System.Array.Clear(_realName, 0, _realName.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _realName, data.Length < _realName.Length - 1 ? data.Length : _realName.Length - 1);
            }
        }

        public string idCard
        {
            get { return Utils.Utf8BytesToUtf8String(_idCard); }
            set
            {
                System.Array.Clear(_idCard, 0, _idCard.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _idCard, data.Length < _idCard.Length - 1 ? data.Length : _idCard.Length - 1);
            }
        }

        public string extentInfo
        {
            get { return Utils.Utf8BytesToUtf8String(_extentInfo); }
            set
            {
                System.Array.Clear(_extentInfo, 0, _extentInfo.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _extentInfo, data.Length < _extentInfo.Length - 1 ? data.Length : _extentInfo.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(uid);
            packField(_realName);
            packField(_idCard);
            packField(_extentInfo);
            packField(data0);
            packField(data1);
            packField(data2);
            packField(data3);
        }

        /// <summary>
        /// The order must mirror packMsgBody field for field. The byte arrays are passed without
        /// ref, so decoded bytes can only land in the existing fixed-length buffers that the
        /// properties read.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref uid);
            unpackField(_realName);
            unpackField(_idCard);
            unpackField(_extentInfo);
            unpackField(ref data0);
            unpackField(ref data1);
            unpackField(ref data2);
            unpackField(ref data3);
        }
    }
}
