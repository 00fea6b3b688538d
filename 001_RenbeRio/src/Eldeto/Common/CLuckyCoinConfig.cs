/*
 * Holds the lucky-coin settings read from JSON, with three small record types that make up its
 * lists, and answers two lookups on them. IsHighRankTable tests a table id against the configured
 * ranges, and GetLuckyPrise finds the prize band whose interval holds a given rate. Both lookups
 * only read the lists, which stay null until deserialization or a caller sets them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Eldeto.Common
{
    /// <summary>
    /// OptOut serializes every public field unless one is marked to be skipped, so each field's
    /// name is its JSON key.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class _GS_Time_Range
    {
        public int iStartTime;	    //开始时间
        public int iEndTime;		//结束时间
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class _GS_TableIndex_Range
    {
        public int iICStartI;       //牌桌起点I
        public int iICStartC;       //牌桌起点C
        public int iICEndI;         //牌桌终点I
        public int iICEndC;         //牌桌终点C
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class _GS_TableFactor_Item
    {
        public int typePokerCard;	//牌桌类型
        public float factorWin;	//获胜后加权
        public float factorLost;	//失败后加权
    }

    //开奖表项, 表示指定中奖下标之间可以得到的最大金额
    [JsonObject(MemberSerialization.OptOut)]
    public class _GS_LuckyPrise_Item
    {
        public int iLastWinBetRate;	//倍数下限, 不包含
        public int iThisWinBetRate;	//倍数上限, 包含
        public float fMinCast;	//最小返还额
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class CLuckyCoinConfig
    {
        public bool bEnabled = false;					//是否开启幸运币
        public bool bPureFreeCharge = false;			//是否启用纯免费模式
        public List<_GS_Time_Range> vOpenTime;	        //可以在何时玩开机送奖
        public bool bCanFreeCharge = false;				//是否有免费开机机会
        public int iMinRoundForFree = 0;				//满多少局数后给免费机会
        public int iTaskValidRound = 0;				    //任务的有效局数
        public List<_GS_TableIndex_Range> vHighRankTable;		//是否处于加权level的桌子
        public float fBuyTaskFeeRate;				    //购买任务时候收取费率, 0~1
        public List<_GS_LuckyPrise_Item> vLuckyPrise;			//开奖表
        public bool bForceBuy = false;					//强制购买开启任务（使用超出返回的那部分点数消耗在购买任务里）
        public int iMinHallBroadCastCardIndex = 0;		//购买时候向大厅走马灯发送通知的最低下标
        public bool bOpen;                              //活动开始还是结束，这个是服务器控制，客户端只能获取，做静默的时候再控-->关掉以后再开，是先变为close，然后再变为open。
        public List<_GS_TableFactor_Item> vTableFactor;				//牌桌加权系数
        public bool bUseSvcFeeBet = false;    //是否启用使用下注点数来折扣服务费
        public double fBetSvcFeeRatio = 0;    //单局下注点数折扣服务费比例
        public CLuckyCoinConfig() { }

        /// <summary>
        /// 是否属于满足加权的牌桌
        /// </summary>
        /// <param name="iTableID">桌子号</param>
        /// <returns>加权信息</returns>
        public bool IsHighRankTable(int iTableID)
        {
            // A null list, as the constructor leaves it, or an empty one makes every table answer
            // false.
            if (null != vHighRankTable)
            {
                // Each range is inclusive at both ends and uses only iICStartI and iICEndI; with a
                // range of 10 to 20, ids 10 and 20 match and 21 does not.
                foreach (_GS_TableIndex_Range item in vHighRankTable)
                    if ((iTableID >= item.iICStartI) && (iTableID <= item.iICEndI))
                        return true;
            }
            return false;
        }

        /// <summary>
        /// 获得开奖配置表中大于基准点, 小于等于目标点的项目
        /// </summary>
        /// <param name="iWinBetRate">目标"中奖下标"</param>
        /// <param name="linkDurDesPrise">[out]得到的项信息</param>
        /// <returns>bool</returns>
        public bool GetLuckyPrise(int iWinBetRate, ref _GS_LuckyPrise_Item linkDurDesPrise)
        {
            // The ref argument is replaced before any check, so after a false return the caller
            // holds a new item with every field zero.
            linkDurDesPrise = new _GS_LuckyPrise_Item();
            if (null == vLuckyPrise)
                return false;
            //遍历获取符合条件的表项
            foreach (_GS_LuckyPrise_Item item in vLuckyPrise)
                if ((iWinBetRate > item.iLastWinBetRate) &&
                    (iWinBetRate <= item.iThisWinBetRate))
                {
                    // Bands are open below and closed above, and the first one in list order wins:
                    // with bands (0,10] and (10,50], a rate of 10 gives the first, 11 the second,
                    // and 0 neither.
                    linkDurDesPrise = item;
                    return true;
                }
            //好像木有找到
            return false;
        }
    }
}
