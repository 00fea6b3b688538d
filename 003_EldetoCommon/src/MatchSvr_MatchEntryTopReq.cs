/*
 * Match entry top-list request: user id, game id and version, followed by the 49-byte tgId block.
 * Pack and unpack use that order, and the tgId property maps a string onto the block.
 */
namespace Eldeto.Common
{
    public class MatchSvr_MatchEntryTopReq : BasePacker
    {
        /// <summary>
        /// 57 = 4 + 2 + 2 + 49, the byte sizes of the fields in order.
        /// </summary>
        public const int _SIZE = 57;

        public uint userId;
        public ushort gameId;
        public ushort version;
        private byte[] _tgId = new byte[49];

        public MatchSvr_MatchEntryTopReq()
        {
        }

        public MatchSvr_MatchEntryTopReq(uint userId, ushort gameId, ushort version, string tgId)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.version = version;
            this.tgId = tgId;
        }

        public string tgId
        {
            get { return Utils.Utf8BytesToUtf8String(_tgId); }
            set
            {
                // Old bytes are wiped and at most 48 copied, so the block always ends in a 0 byte
                // and null is stored as empty.
                System.Array.Clear(_tgId, 0, _tgId.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _tgId, data.Length < _tgId.Length - 1 ? data.Length : _tgId.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(version);
            packField(_tgId);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref version);
            unpackField(_tgId);
        }
    }
}
