/*
 * Plain data holders with no behaviour. TableInfo holds user, watcher and force limits,
 * MoneyLimitConfig holds per-day currency and prop limits, and ServerInfoEx gathers server
 * settings that include one of each.
 */
using static Eldeto.Common.Pub;				// 通讯ID

namespace Eldeto.Common
{
    public class TableInfo
    {
        public int iMaxUsers;
        public int iMinUsers;
        public int iMaxWatchers;
        public int iMaxForce;
        public bool bForceEqu;
    }

    public class MoneyLimitConfig
    {
        public bool bMoneyLimited;
        public bool bPropLimited;
        public long iMaxDaySilver;
        public long iMaxDayGold;
        public long iMaxDayPropPresent;
        public long iMaxDayPropReceive;
        public bool bExchangeGoldToSilver;
        public float fGoldExchangeRate;
        public long iMaxDayBeanExchange;
        public bool bBeanLimited;
    }

    public class ServerInfoEx
    {
        public byte byLowQueneUsersLimit;
        public string strMoneyName2;
        public ushort wDBPort;
        /// <summary>
        /// Stays null until assigned, so readers must check it before use.
        /// </summary>
        public TableInfo room;

        public bool bCurrencyLimited;
        /// <summary>
        /// Allocated with the object, so its fields can be read or set at once; all start as false
        /// or zero.
        /// </summary>
        public MoneyLimitConfig moneyLimitConfig = new MoneyLimitConfig();

        public byte byTreeFlag;//init first
        public short sReadyTimeOut;
        public bool bPopMatchMsg;
        public bool bLoadApexCount;
        public int iMaxAllowApexCount;         //3脚以上的房间，默认3脚房配置的参赛人数最大值
        public short sMaxDayRunawayCount;  //某房间最坏逃跑次数
        public short sMaxDayTrustCount;   //最大托管次数
        public bool bGameRewardEnabled;
        public long iMaxDayBeanWin;        //奖券房间赢取量限制
        public bool bGameMoneyLimited;        //游戏房间限制(后台调整的)
        public bool bExchangeGoldIngotsInPlaying;//游戏中用户是否允许换取游戏币
        public bool bJettonBankUpgraded;//银行信息是否需要修改
        public int iMaxRoundLose;
        public bool bShowMatchBackGround;   //捕鱼渔场是否显示
        public short sVer;
        public bool bShowRankButton;      //排行榜按钮是否开启
        public int iMatchCoinExchangeUnit;//奖牌兑换量
        public float fMatchCoinExchangeRate;//奖牌兑换比例
        public int iMinPhoneTicketTableLevel;	//使用移动话费方式进入该房间的最小用户等级
        public int iLimitMobileBind; //是否限制绑定手机0-不限，1-必须绑定手机
        public bool bDisplayTableMobileGame;//是否展示求11张桌子
        public bool bLuaMobileGame;//是否展示lua版本求11
        public byte bWirelessQuickPlayFlag;//无线快速开始标志 0：关闭 1：所有人 2：对特定帐号放开
    }
}
