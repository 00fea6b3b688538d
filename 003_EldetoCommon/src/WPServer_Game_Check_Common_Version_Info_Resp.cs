/*
 * Carries a version-check reply of three ints and writes, reads and formats them in the same
 * order: type, client value, server value.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 通用版本检查回复：4 (data type) + 4 (client version) + 4 (server version) = 12 bytes.
    /// </summary>
    public class WPServer_Game_Check_Common_Version_Info_Resp : BasePacker
    {
        public const int _SIZE = 12;

        public int dataType;
        public int dataClient;
        public int dataServer;

        public WPServer_Game_Check_Common_Version_Info_Resp()
        {
        }

        /// <summary>
        /// The parameters map one to one onto dataType, dataClient and dataServer, so (2, 5, 7)
        /// packs as 2, then 5, then 7.
        /// </summary>
        public WPServer_Game_Check_Common_Version_Info_Resp(int type, int client, int server)
        {
            dataType = type;
            dataClient = client;
            dataServer = server;
        }

        protected override void packMsgBody()
        {
            packField(dataType);
            packField(dataClient);
            packField(dataServer);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref dataType);
            unpackField(ref dataClient);
            unpackField(ref dataServer);
        }

        /// <summary>
        /// Appends the three values to the base description, giving for example "...: dataType=2,
        /// dataClient=5, dataServer=7".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: dataType={1}, dataClient={2}, dataServer={3}", base.ToString(), dataType, dataClient, dataServer);
        }
    }
}
