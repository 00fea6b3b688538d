/*
 * Match detail request carrying user id, entry id and version code. Pack and unpack use that same
 * order, so both ends must agree on it.
 */
namespace Eldeto.Common
{
    public class MatchSvr_MatchDetailReq2 : BasePacker
    {
        /// <summary>
        /// 10 = 4 (userId) + 4 (entryId) + 2 (versionCode).
        /// </summary>
        public const int _SIZE = 10;

        public uint userId;
        public uint entryId;
        public ushort versionCode;

        public MatchSvr_MatchDetailReq2()
        {
        }

        public MatchSvr_MatchDetailReq2(uint userId, uint entryId, ushort versionCode)
        {
            this.userId = userId;
            this.entryId = entryId;
            this.versionCode = versionCode;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(entryId);
            packField(versionCode);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref entryId);
            unpackField(ref versionCode);
        }
    }
}
