/*
 * Match entry sub-list request. The 49-byte tgId block sits between parentId and versionCode in
 * both pack and unpack, so its field order differs from the status query. The tgId property maps a
 * string onto the block.
 */
namespace Eldeto.Common
{
    public class MatchSvr_MatchEntrySubReq : BasePacker
    {
        /// <summary>
        /// 63 = 4 + 2 + 4 + 49 + 4, the byte sizes of the fields in order.
        /// </summary>
        public const int _SIZE = 63;

        public uint userId;
        public ushort gameId;
        public uint parentId;
        private byte[] _tgId = new byte[49];
        public int versionCode;

        public MatchSvr_MatchEntrySubReq()
        {
        }

        public MatchSvr_MatchEntrySubReq(uint userId, ushort gameId, uint parentId, string tgId, int versionCode)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.parentId = parentId;
            this.tgId = tgId;
            this.versionCode = versionCode;
        }

        public string tgId
        {
            get { return Utils.Utf8BytesToUtf8String(_tgId); }
            set
            {
                // Clearing and then copying at most 48 bytes keeps a trailing 0; a 60-byte value
                // keeps only its first 48 bytes.
                System.Array.Clear(_tgId, 0, _tgId.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _tgId, data.Length < _tgId.Length - 1 ? data.Length : _tgId.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(parentId);
            // Written before versionCode, the same position unpackMsgBody reads it from.
            packField(_tgId);
            packField(versionCode);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref parentId);
            unpackField(_tgId);
            unpackField(ref versionCode);
        }
    }
}
