/*
 * Decodes a 16-byte incoming message of game and room ids (two bytes each), then server id, user
 * id and a countdown (four bytes each), read strictly in declared order.
 */
namespace Eldeto.Common
{
    public class WPServer_GameBegin_Resp : BasePacker
    {
        new public const int _SIZE = 16;//CWPServer_GameEnd_ResultMsg = 16

        public ushort wGameID;
        public ushort wRoomID;
        public uint dwServerID;
        public uint dwUserID;
        public int iTimeLeft;//倒计时 如果是哪种密码错误需要弹出玩家输入密码界面else==0

        protected override void unpackMsgBody()
        {
            unpackField(ref wGameID);
            unpackField(ref wRoomID);
            unpackField(ref dwServerID);
            unpackField(ref dwUserID);
            unpackField(ref iTimeLeft);
        }

        public override string ToString()
        {
            return string.Format("{0}: gameId={1}, roomId={2}, serverId={3}, userId={4}, timeLeft={5}", base.ToString(), wGameID, wRoomID, dwServerID, dwUserID, iTimeLeft);
        }
    }
}
