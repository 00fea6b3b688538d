/*
 * Packs a 12-byte outgoing message: two ushort ids for game and room, followed by two uint ids for
 * server and user.
 */
namespace Eldeto.Common
{
    public class WPServer_ClickWealthBox : BasePacker
    {
        new public const int _SIZE = 2 + 2 + 4 + 4;

        public ushort wGameID;
        public ushort wRoomID;
        public uint dwServerID;
        public uint dwUserID;

        /// <summary>
        /// The write order here is the wire layout and must stay in step with the _SIZE sum 2 + 2 +
        /// 4 + 4.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(wGameID);
            packField(wRoomID);
            packField(dwServerID);
            packField(dwUserID);
        }

        /// <summary>
        /// The parameterless form leaves every id at zero until it is set.
        /// </summary>
        public WPServer_ClickWealthBox()
        {

        }

        public WPServer_ClickWealthBox(ushort gameID, ushort roomID, uint serverID, uint userID)
        {
            wGameID = gameID;
            wRoomID = roomID;
            dwServerID = serverID;
            dwUserID = userID;
        }

        public override string ToString()
        {
            return string.Format("{0}: wGameID={1}, wRoomID={2}, dwServerID={3}, dwUserID={4}"
                , base.ToString(), wGameID, wRoomID, dwServerID, dwUserID);
        }
    }
}
