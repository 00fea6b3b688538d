/*
 * Plain data holders for a lucky-coin task feature: the current player's task state at a table,
 * table-lock thresholds, a hall broadcast for a prize, and the global task configuration. Only
 * CLuckyCoinConfig has behaviour. Its constructor gives every list an empty instance and sets
 * defaults. Its two lookups answer whether a table index falls in a high-rank range and which
 * prize entry matches a card type index.
 */
using System;
using System.Collections.Generic;
namespace Eldeto.Common
{
    // 当前玩家这个桌子的任务数据
    public class MyLuckycoinData
    {
        public uint _userId;    //该imoney对应玩家的id
        public int iLuckyCoin;                  // 当前玩家的Luckcoin剩余
        public int iLuckyCoinBaseMoney;         // 当前玩家的LuckcoinMoney
        public int iLuckyCoinFee;               // 当前玩家玩ImoneyTable的cost
        public short sLuckyCoinValidCount;     // 当前玩家ImoneyTable上有效任务剩余局数
        public bool bLuckyCoinAutoBuy;          // 当前用户任务是否自动购买
        public short sNeedGameRound;           // 当前用户购买任务所需的打牌局数设置
        public short sLuckyCoinGameRound;      // 当前用户任务已完成的局数 ＝ iLuckyCoinGameRound + GameRound
        public int iPriseIndex;                 // 任务结果，对应的牌型
        public int iExchangedMoney;             // 任务奖励
        public bool bPercent;                   // 任务奖励中是否是百分比（奖池发奖的时候）
        public float fPriseRate;                // 比例
        public bool bLuckyCoinIsFree;           // 是否是免费的任务
        public bool bOrdered;                   // 是否购买了任务
    };

    /// <summary>
    /// Only carries lock thresholds and an enable flag; no method in this file reads them.
    /// </summary>
    public class TablelockConfig
    {
        public bool bEnable;
        public Byte iMinlockvip;
        public int iMinlockgoldcoin;
        public int iMinlockgoldpoint;
        public int iMinExperiencelevel;
    };

    // 大厅广播
    public class LuckyPriseBroadcast
    {
        public string userNick;           // 用户呢称
        public Byte userGrade;            // 用户等级
        public bool vipActive;            // 是否激活vip
        public string cardType;           // 牌型的名称，格式为string，图片的显示费string到图片的Texture的转化
        public int userExchangedMoney;    // 中奖的大小
    };


    // 任务的全局数据
    public class CLuckyCoinConfig
    {
        public bool bEnabled;                           // 任务场是否开启
        public List<_GS_Time_Range> vOpenTime;          // 任务场的开启时间
        public bool bCanFreeCharge;                     // 玩家是否可以享受免费的任务
        public int iMinRoundForFree;                    // 玩家实现任务需要的最少游戏局数
        public int iTaskValidRound;                     // 实现任务的有效局数，例如任务要求打8局，但是有效局数限制为10局，
        //如果玩家超过10局没有补足任务，任务消失
        public List<_GS_TableIndex_Range> vHighRankTable;  // 不需要任务的排行靠前的桌子的ID
        public float fBuyTaskFeeRate;                   // 购买任务的费用 = 桌子的服务费 * fBuyTaskFeeRate
        public bool bPureFreeCharge;                    // 是否玩任何场次都享受免费的任务
        public List<_GS_LuckyPrise_Item> vLuckyPrise;   // 任务牌型列表，每张牌的奖励以及广播级别
        public int iMinHallBroadCastCardIndex;          // 广播的最小级别
        public bool bForceBuy;                          // 购买任务是否是强制
        public bool bOpen;                              // 任务是否开启
        public bool bUseSvcFeeBet;                      // 是否使用按桌子服务费比例购买任务
        public double fBetSvcFeeRatio;                  // 按桌子服务费比例购买任务的比例
        public List<_GS_TableFactor_Item> vTableFactor; // 按桌子服务费比例购买任务和服务器端配置桌子服务费比例的对应
        /// <summary>
        /// fBuyTaskFeeRate starts at 1.0 rather than 0, so under the fee formula noted on that
        /// field the task price equals the table service fee until it is configured. bUseSvcFeeBet
        /// and fBetSvcFeeRatio are not set here and keep the C# defaults of false and 0.
        /// </summary>
        public CLuckyCoinConfig()
        {
            /************* 初始化 *************/
            bEnabled = false;
            vOpenTime = new List<_GS_Time_Range>();
            vOpenTime.Clear();
            bCanFreeCharge = false;
            iMinRoundForFree = 0;
            iTaskValidRound = 0;
            vHighRankTable = new List<_GS_TableIndex_Range>();
            vHighRankTable.Clear();
            fBuyTaskFeeRate = 1.0f;
            bPureFreeCharge = false;
            vLuckyPrise = new List<_GS_LuckyPrise_Item>();
            vLuckyPrise.Clear();
            vTableFactor = new List<_GS_TableFactor_Item>();
            bForceBuy = false;
            iMinHallBroadCastCardIndex = 0;
            bOpen = false;
        }

        /// <summary>
        /// Scans the ranges from last to first and returns on any match, so the order does not
        /// change the answer. Both bounds are inclusive: a range of 5..8 matches 5, 6, 7 and 8. An
        /// empty list gives false.
        /// </summary>
        public bool IsHighRankTable(int iTbIndex)
        {
            for (int i = vHighRankTable.Count; i > 0; i--)
            {
                if (iTbIndex >= vHighRankTable[i - 1].iBeginTableIndex && iTbIndex <= vHighRankTable[i - 1].iEndTableIndex)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the first entry whose iCardTypeIndex equals iIndex. item is assigned only on a
        /// match; otherwise it keeps the caller's value and the result is false.
        /// </summary>
        public bool GetLuckyPrise(int iIndex, ref _GS_LuckyPrise_Item item)
        {
            for (int i = 0; i < vLuckyPrise.Count; i++)
            {
                if (iIndex == vLuckyPrise[i].iCardTypeIndex)
                {
                    item = vLuckyPrise[i];
                    return true;
                }
            }
            return false;
        }
    };
}
