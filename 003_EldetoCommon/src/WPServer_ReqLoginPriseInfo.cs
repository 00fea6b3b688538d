/*
 * Packs a 10-byte outgoing request of a two-byte game id followed by user id and user data as
 * uints, and reports that fixed size through ISelfSize.GetSize.
 */
namespace Eldeto.Common
{
    public class WPServer_ReqLoginPriseInfo : BasePacker, ISelfSize
    {//前台请求领取礼包信息
        new public const int _SIZE = 2 + 4 + 4;

        public short wGameID;
        public uint dwUserID;
        public uint dwUserData;

        protected override void packMsgBody()
        {
            packField(wGameID);
            packField(dwUserID);
            packField(dwUserData);
        }

        public WPServer_ReqLoginPriseInfo()
        {
        }

        /// <summary>
        /// The parameters shadow the fields, hence the this. prefix on each assignment.
        /// </summary>
        public WPServer_ReqLoginPriseInfo(short wGameID, uint dwUserID, uint dwUserData)
        {
            this.wGameID = wGameID;
            this.dwUserID = dwUserID;
            this.dwUserData = dwUserData;
        }

        public override string ToString()
        {
            return string.Format("{0}: gameId={1}, userId={2}, userData={3}", base.ToString(), wGameID, dwUserID, dwUserData);
        }

        public int GetSize()
        {
            return _SIZE;
        }
    }
}
