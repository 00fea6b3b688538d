namespace Eldeto.Common
{
    public class WPServer_Game_Check_Common_Version_Info_Req : BasePacker
    {
        public const int _SIZE = 18;

        public uint userId;
        public ushort gameId;
        public int gameVersion;
        public int dataType;
        public int dataClient;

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

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(gameVersion);
            packField(dataType);
            packField(dataClient);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref gameVersion);
            unpackField(ref dataType);
            unpackField(ref dataClient);
        }
    }
}
