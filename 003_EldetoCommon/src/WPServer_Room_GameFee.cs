/*
 * Reads the game fee report as four 4-byte ints in fixed order: the round and total time fees,
 * then the round and total per-game fees, 16 bytes in all.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 服务器返回游戏费用(本轮, 总共)
    /// </summary>
    public class WPServer_Room_GameFee : BasePacker
    {
        public const int _SIZE = sizeof(int) * 4;

        public int iRoundGameTime;			//本轮房费,玩家身下无筹码时不收费
        public int iTotalGameTime;			//游戏总房费
        public int iRoundGameFee;			//本轮按局收费。 有些比赛场按场次收取费用
        public int iTotalGameFee;			//游戏总共， 按局房费  有些比赛场按场次收取费用
        //   玩家身下无筹码时不收费

        protected override void unpackMsgBody()
        {
            base.unpackField(ref iRoundGameTime);
            base.unpackField(ref iTotalGameTime);
            base.unpackField(ref iRoundGameFee);
            base.unpackField(ref iTotalGameFee);
        }
    }

}
