/*
 * Carries a user ID and rank for entry into the final match, written and read in the same order:
 * the 4-byte dwUserID, then the 4-byte iRank, 8 bytes in all.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 进入决赛
    /// </summary>
    public class WPServer_EnterFinalMatch : BasePacker
    {
        public const int _SIZE = sizeof(uint) + sizeof(int);

        public uint dwUserID;//ID
        public int iRank;   //排名

        protected override void packMsgBody()
        {
            packField(dwUserID);
            packField(iRank);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref dwUserID);
            unpackField(ref iRank);
        }
    }
}
