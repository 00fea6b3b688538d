namespace Eldeto.Common
{
    /// <summary>
    /// 幸运奖池数据
    /// </summary>
    [SLua.CustomLuaClassAttribute]
    public class MyLuckycoinData
    {
        /// <summary>
        /// 当前开奖号码的id号
        /// </summary>
        public uint _userId;
        /// <summary>
        /// 幸运奖池的金额
        /// </summary>
        public int iLuckyCoin;
        /// <summary>
        /// 幸运奖池的基础金额
        /// </summary>
        public int iLuckyCoinBaseMoney;
        /// <summary>
        /// 幸运奖池每注的金额
        /// </summary>
        public int iLuckyCoinFee;
        /// <summary>
        /// 幸运奖池每次参与的投注数目
        /// </summary>
        public short sLuckyCoinValidCount;
        /// <summary>
        /// 是否自动投注
        /// </summary>
        public bool bLuckyCoinAutoBuy;
        /// <summary>
        /// 中奖需要的场次
        /// </summary>
        public short sNeedGameRound;
        /// <summary>
        /// 幸运奖池当前的场次
        /// </summary>
        public short sLuckyCoinGameRound;
        /// <summary>
        /// 中奖的档次
        /// </summary>
        public int iPriseIndex;
        /// <summary>
        /// 幸运奖池兑换的金额
        /// </summary>
        public int iExchangedMoney;
        /// <summary>
        /// 返回奖池金额是否为百分比（随场次变大）
        /// </summary>
        public bool bPercent;
        /// <summary>
        /// 返回奖池金额的百分比
        /// </summary>
        public float fPriseRate;
        /// <summary>
        /// 这次奖池数量是否是免费购买
        /// </summary>
        public bool bLuckyCoinIsFree;
        /// <summary>
        /// 这次是否投注了奖池
        /// </summary>
        public bool bOrdered;
    }
}
