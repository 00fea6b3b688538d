/*
 * Packs a 14-byte request of userId (4 bytes), gameId (2), gameVersion (4) and dataType (4),
 * unpacked in the same sequence.
 */
namespace Eldeto.Common
{
    public class WPServer_GamePeripheral_Info_Req : BasePacker
    {
        public const int _SIZE = 14;

        public uint userId;
        public ushort gameId;
        public int gameVersion;
        public int dataType;

        public WPServer_GamePeripheral_Info_Req()
        {
        }

        public WPServer_GamePeripheral_Info_Req(uint userId, ushort gameId, int gameVersion, int dataType)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.gameVersion = gameVersion;
            this.dataType = dataType;
        }

        /// <summary>
        /// The 2-byte gameId between 4-byte fields makes the total 14 rather than 16; keep this
        /// order equal to the one in unpackMsgBody.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(gameVersion);
            packField(dataType);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref gameVersion);
            unpackField(ref dataType);
        }
    }
}
