/*
 * Packs a 34-byte version-check request: userId (4 bytes), gameId (2), then seven 4-byte ints for
 * the game version, data type, client value and four userData slots, all unpacked in the same
 * order.
 */
namespace Eldeto.Common
{
    public class WPServer_Game_Check_Common_Version_Info_Req : BasePacker
    {
        public const int _SIZE = 34;

        public uint userId;
        public ushort gameId;
        public int gameVersion;
        public int dataType;
        public int dataClient;
        public int userData0;
        public int userData1;
        public int userData2;
        public int userData3;

        public WPServer_Game_Check_Common_Version_Info_Req()
        {
        }

        /// <summary>
        /// This overload leaves userData0 through userData3 at zero; they are still packed, so the
        /// body keeps its 34 bytes.
        /// </summary>
        public WPServer_Game_Check_Common_Version_Info_Req(uint userId, ushort gameId, int gameVersion, int dataType, int dataClient)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.gameVersion = gameVersion;
            this.dataType = dataType;
            this.dataClient = dataClient;
        }

        /// <summary>
        /// This overload takes gameId as an int and narrows it to ushort. In the default unchecked
        /// context a value outside 0..65535 wraps, so 70000 becomes 4464 and -1 becomes 65535.
        /// </summary>
        public WPServer_Game_Check_Common_Version_Info_Req(uint userId, int gameId, int gameVersion, int dataType, int dataClient,
            int userData0, int userData1, int userData2, int userData3)
            : this(userId, (ushort)gameId, gameVersion, dataType, dataClient)
        {
            this.userData0 = userData0;
            this.userData1 = userData1;
            this.userData2 = userData2;
            this.userData3 = userData3;
        }

        /// <summary>
        /// Keep this order identical to the one in unpackMsgBody.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(gameVersion);
            packField(dataType);
            packField(dataClient);
            packField(userData0);
            packField(userData1);
            packField(userData2);
            packField(userData3);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref gameVersion);
            unpackField(ref dataType);
            unpackField(ref dataClient);
            unpackField(ref userData0);
            unpackField(ref userData1);
            unpackField(ref userData2);
            unpackField(ref userData3);
        }
    }
}
