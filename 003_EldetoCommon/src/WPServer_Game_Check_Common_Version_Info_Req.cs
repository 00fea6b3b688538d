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
        public int reserved1;
        public int reserved2;
        public int reserved3;
        public int reserved4;

        public WPServer_Game_Check_Common_Version_Info_Req()
        {
        }

        public WPServer_Game_Check_Common_Version_Info_Req(uint userId, ushort gameId, int gameVersion, int dataType, int dataClient)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.gameVersion = gameVersion;
            this.dataType = dataType;
            this.dataClient = dataClient;
        }

        public WPServer_Game_Check_Common_Version_Info_Req(uint userId, int gameId, int gameVersion, int dataType, int dataClient,
            int reserved1, int reserved2, int reserved3, int reserved4)
            : this(userId, (ushort)gameId, gameVersion, dataType, dataClient)
        {
            this.reserved1 = reserved1;
            this.reserved2 = reserved2;
            this.reserved3 = reserved3;
            this.reserved4 = reserved4;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(gameVersion);
            packField(dataType);
            packField(dataClient);
            packField(reserved1);
            packField(reserved2);
            packField(reserved3);
            packField(reserved4);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref gameVersion);
            unpackField(ref dataType);
            unpackField(ref dataClient);
            unpackField(ref reserved1);
            unpackField(ref reserved2);
            unpackField(ref reserved3);
            unpackField(ref reserved4);
        }
    }
}
