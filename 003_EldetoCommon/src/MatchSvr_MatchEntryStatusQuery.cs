/*
 * Match entry status query: four numeric fields followed by a 49-byte tgId block. Pack and unpack
 * walk the fields in declaration order, and the tgId property converts between a string and the
 * block.
 */
namespace Eldeto.Common
{
    public class MatchSvr_MatchEntryStatusQuery : BasePacker
    {
        /// <summary>
        /// 61 = 4 + 4 + 2 + 2 + 49, the byte sizes of the fields in order.
        /// </summary>
        public const int _SIZE = 61;

        public uint userId;
        public uint entryId;
        public ushort versionCode;
        public ushort gameId;
        /// <summary>
        /// Its 49 bytes are counted in _SIZE, so changing the length changes the message size.
        /// </summary>
        private byte[] _tgId = new byte[49];

        public MatchSvr_MatchEntryStatusQuery()
        {
        }

        public MatchSvr_MatchEntryStatusQuery(uint userId, uint entryId, ushort versionCode, ushort gameId, string tgId)
        {
            this.userId = userId;
            this.entryId = entryId;
            this.versionCode = versionCode;
            this.gameId = gameId;
            this.tgId = tgId;
        }

        public string tgId
        {
            get { return Utils.Utf8BytesToUtf8String(_tgId); }
            set
            {
                // Cleared first, so a shorter new value keeps no bytes of the old one; at most 48
                // bytes are copied, so the last byte stays 0, and null gives all zeros.
                System.Array.Clear(_tgId, 0, _tgId.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _tgId, data.Length < _tgId.Length - 1 ? data.Length : _tgId.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(entryId);
            packField(versionCode);
            packField(gameId);
            packField(_tgId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref entryId);
            unpackField(ref versionCode);
            unpackField(ref gameId);
            unpackField(_tgId);
        }
    }
}
