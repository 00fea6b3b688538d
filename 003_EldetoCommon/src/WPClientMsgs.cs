/*
 * Defines fixed-layout binary messages for ranking, auto-save, table-lock, lucky-coin, bonus-pool,
 * new-match and seat-finding exchanges. Each class derives from BasePacker and overrides
 * packMsgBody to send, unpackMsgBody to receive, or both. These call packField or unpackField once
 * per field, and that order sets the byte layout, which sometimes differs from declaration order.
 * The _SIZE constants give body lengths in bytes, so adding, removing, retyping or reordering a
 * field changes the layout those numbers describe. Text travels in fixed byte buffers that are
 * decoded as UTF-8 on each read. The two rank responses build on HeadBodyTail, and their
 * per-record types report a constant size through ISelfSize.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common
{
    // c/s排行榜相关消息结构定义
    #region 充值榜大奖赛及财富榜大奖赛数据定义
    // 充值榜大奖赛
    public class WPServer_Rank_Req : BasePacker
    {
        /// <summary>
        /// The body is 45 bytes: nine 4-byte ints (36), the 1-byte userLogo and the 8-byte
        /// honorValue, in the order packMsgBody writes them.
        /// </summary>
        public const int _SIZE = 45;

        public int type; // 请求排行榜类型
        public int page; //当前请求的页数[1-maxPage]
        public int showListNum; // 总显示人数

        public int lastRefTime; // 排行榜上一次请求的时间戳
        public byte userLogo; // 用户头像
        public int score;
        public Int64 honorValue;
        public int goldPoint; // 金币
        public int money; // 银票
        public int victoryInnings;
        public int totalInnings;


        /// <summary>
        /// Writes every field in declaration order. The layout is purely positional, so reordering
        /// or retyping a field here shifts all later bytes and changes the 45-byte total.
        /// </summary>
        protected override void packMsgBody()
        {
            packField(this.type);
            packField(this.page);
            packField(this.showListNum);
            packField(this.lastRefTime);
            packField(this.userLogo);
            packField(this.score);
            packField(this.honorValue);
            packField(this.goldPoint);
            packField(this.money);
            packField(this.victoryInnings);
            packField(this.totalInnings);
        }
        /// <summary>
        /// This is the only constructor, so every field must be supplied. Values are stored
        /// unchanged and packed as given, with no range checks on page or showListNum.
        /// </summary>
        public WPServer_Rank_Req(int _type, int _page, int _showListNum, int _lastRefTime, byte _userLogo, int _score, Int64 _honorValue, int _goldPoint, int _money, int _victoryInnings, int _totalInnings)
        {
            this.type = _type;
            this.page = _page;
            this.showListNum = _showListNum;
            this.lastRefTime = _lastRefTime;
            this.userLogo = _userLogo;
            this.score = _score;
            this.honorValue = _honorValue;
            this.goldPoint = _goldPoint;
            this.money = _money;
            this.victoryInnings = _victoryInnings;
            this.totalInnings = _totalInnings;
        }
        public override string ToString()
        {
            return String.Format("{0}: type={1}, page={2}, showListNum={3}, lastRefTime={4},_userLogo={5},_score={6},_honorValue={7},_goldPoint={8},_money={9},_victoryInnings={10},_totalInnings={11}",
                base.ToString(), type, page, showListNum, lastRefTime, userLogo, score, honorValue, goldPoint, money, victoryInnings, totalInnings);
        }
    }
    // 排行榜每条记录
    public class WPServer_Treasure_Rank : BasePacker, ISelfSize
    {
        /// <summary>
        /// One record is 78 bytes: rank 4, userLogo 1, nickname buffer 49, score 4, honorValue 8,
        /// goldPoint 4, money 4, isVip 4.
        /// </summary>
        public const int _SIZE = 78;

        public int rank; // 排行
        /// <summary>
        /// This fixed 49-byte buffer is filled in place. Its length decides how many bytes the
        /// nickname takes in the record, so resizing it moves every later field and breaks the
        /// 78-byte size.
        /// </summary>
        private byte[] _nickName = new byte[49]; // 截取用户昵称
        public byte userLogo;
        public int score;
        public Int64 honorValue;
        public int goldPoint;
        public int money;
        public int isVip;


        /// <summary>
        /// Decodes the raw buffer as UTF-8 on every access; the result is not cached.
        /// </summary>
        public string nickName { get { return Utils.Utf8BytesToUtf8String(this._nickName); } }

        /// <summary>
        /// Reads in wire order, which differs from declaration order because userLogo comes before
        /// the nickname. Each read consumes the next bytes, so this sequence must match the sender
        /// exactly.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.rank);
            this.unpackField(ref this.userLogo);
            // The array is passed without ref, so bytes are copied into the existing buffer, and
            // its length of 49 decides how many are consumed.
            this.unpackField(this._nickName);
            this.unpackField(ref this.score);
            this.unpackField(ref this.honorValue);
            this.unpackField(ref this.goldPoint);
            this.unpackField(ref this.money);
            this.unpackField(ref this.isVip);
        }

        /// <summary>
        /// Reports the constant 78-byte record size through ISelfSize.
        /// </summary>
        public int GetSize() { return _SIZE; }
    }
    public class WPServer_Treasure_Rank_Resp : HeadBodyTail<WPServer_Treasure_Rank>
    {
        public const int _SIZE = 1038;

        public const int LOCAL_ARR_LEN = 1000;

        public int page; // 当前页
        public int totalPage; // 总页数
        public int newRefTime; //  返回排行榜时间戳

        /// <summary>
        /// The values are distinct powers of two (2, 4, 8); nothing in this class reads them.
        /// </summary>
        public enum eRankInfo
        {
            HEADINFO = 2,
            MIDDLEINFO = 4,
            ENDINFO = 8
        }

        /// <summary>
        /// Reads the three paging fields first, then the inherited flag and bNum, and finally an.
        /// Changing this order misaligns everything after the first moved field.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.page);
            this.unpackField(ref this.totalPage);
            this.unpackField(ref this.newRefTime);
            this.unpackField(ref this.flag);
            this.unpackField(ref this.bNum);
            this.unpackField(an);
        }
        public override string ToString()
        {
            return String.Format("{0}: num={1}, flag={2}, page={3}, totalPage={4},newRefTime={5}", base.ToString(), this.bNum, this.flag, this.page, this.totalPage, this.newRefTime);
        }
    }
    #endregion

    #region 修改：排行榜 & 追加：登录限制游戏牌局

    // 成就系统排行榜
    public class WPServer_Grade_Rank : BasePacker, ISelfSize
    {
        /// <summary>
        /// One record is 66 bytes: rank 4, userLogo 1, nickname 49, then victoryInnings,
        /// totalInnings and isVip at 4 bytes each.
        /// </summary>
        public const int _SIZE = 66;

        public int rank;
        public byte userLogo;

        private byte[] _nickName = new byte[49];

        public int victoryInnings;
        public int totalInnings;
        public int isVip;

        public string NickName { get { return Utils.Utf8BytesToUtf8String(this._nickName); } }
        /// <summary>
        /// nickName simply forwards to NickName, so both names decode the same buffer and return
        /// equal strings.
        /// </summary>
        public string nickName { get { return this.NickName; } }

        /// <summary>
        /// The leading layout (rank, userLogo, nickname) matches the treasure record, followed by
        /// the innings counts and isVip instead of the money fields.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.rank);
            this.unpackField(ref this.userLogo);
            this.unpackField(this._nickName);
            this.unpackField(ref this.victoryInnings);
            this.unpackField(ref this.totalInnings);
            this.unpackField(ref this.isVip);
        }

        public int GetSize() { return _SIZE; }

        public override string ToString()
        {
            return String.Format("{0}: rank={1}, userLogo={2}, NickName={3}, victoryInnings={4}, totalInnings={5}, isVip={6}", base.ToString(), rank, userLogo, NickName, victoryInnings, totalInnings, isVip);
        }
    }
    public class WPServer_Grade_Rank_Resp : HeadBodyTail<WPServer_Grade_Rank>
    {
        public const int _SIZE = 1038;

        const int LOCAL_ARR_LEN = 1000;

        public int page;
        public int totalPage;
        public int newRefTime;

        /// <summary>
        /// Uses the same header sequence as WPServer_Treasure_Rank_Resp, but the records are
        /// WPServer_Grade_Rank items.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.page);
            this.unpackField(ref this.totalPage);
            this.unpackField(ref this.newRefTime);
            this.unpackField(ref this.flag);
            this.unpackField(ref this.bNum);
            this.unpackField(an);
        }
        public override string ToString()
        {
            return String.Format("{0}: num={1}, flag={2}, page={3}, totalPage={4},newRefTime={5}", base.ToString(), this.bNum, this.flag, this.page, this.totalPage, this.newRefTime);
        }
    }

    public class WPServer_AutoSave_Req : BasePacker
    {
        /// <summary>
        /// The body is two 4-byte unsigned ints, user id and then flag, for 8 bytes.
        /// </summary>
        public const int _SIZE = 8;

        // 操作标志位，可组合功能
        public enum FLAG
        {
            /// <summary>
            /// Each option has its own bit so several can be OR-ed into one value; for example,
            /// enSaveBank | enSaveWallet gives 2 | 8 = 10.
            /// </summary>
            enUnSaveBank = (1 << 0),        // 改为手动存
            enSaveBank = (1 << 1),          // 保险柜自动存
            enUnSaveWallet = (1 << 2),      // 改为手动存
            enSaveWallet = (1 << 3),         // 钱包自动存
            // value not given by the code
            NONE = 0,
            /// <summary>
            /// This is bit 4, value 16. NONE is 0, so sending it sets no option bits.
            /// </summary>
            EXIT_CLASS_BOKING_BOX = (1 << 4),
        }

        // request params
        uint dwUserId;      // 游戏ID
        uint flag;     // 操作标志，应为FLAG中各项的组合
        protected override void packMsgBody()
        {
            this.packField(this.dwUserId);
            this.packField(this.flag);
        }
        /// <summary>
        /// The flag is taken as a raw uint, so callers combine FLAG members and cast, as in
        /// (uint)(FLAG.enSaveBank | FLAG.enSaveWallet) = 10. No check limits it to defined bits.
        /// </summary>
        public WPServer_AutoSave_Req(uint userId, uint autoSaveFlag)
        {
            this.dwUserId = userId;
            this.flag = autoSaveFlag;
        }
        public override string ToString()
        {
            return string.Format("{0}, dwUserId: {1}, flag: {2}",
                base.ToString(), this.dwUserId, this.flag);
        }
    }

    public class WPServer_AutoSave_Resp : BasePacker
    {
        /// <summary>
        /// The body is 139 bytes: bSuccess 1, dwFlag 4, dwUserId 4, two 1-byte settings, then the
        /// 128-byte result text.
        /// </summary>
        public const int _SIZE = 139;

        const int LOGIN_ERROR_INFO_LEN = 128;
        // response
        public byte bSuccess;              // 是否成功，后续要<GS_LOGIN_RESUTL>_SUCCESS
        public uint dwFlag;                // 设置标志位
        public uint dwUserId;              // 游戏ID
        public byte bAutoSaveBank;         // 保险柜自动存设置
        public byte bAutoSaveWallet;       // 钱包自动存设置
        byte[] szResultInfo = new byte[LOGIN_ERROR_INFO_LEN];   // 错误消息


        public string ResultInfo
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(this.szResultInfo);
            }
            // Copies the encoded text over the start of the 128-byte buffer. The encoded bytes
            // must fit in it, and bytes past the new text keep their previous contents.
            set
            {
                Utils.Utf8StringToUtf8Bytes(value).CopyTo(this.szResultInfo, 0);
            }
        }
        /// <summary>
        /// Any nonzero byte counts as success, not just 1.
        /// </summary>
        public bool Success { get { return this.bSuccess != 0; } }

        /// <summary>
        /// Reads in declaration order. The result text is read last into its fixed buffer, so
        /// ResultInfo reflects the server only after unpacking.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bSuccess);
            this.unpackField(ref this.dwFlag);
            this.unpackField(ref this.dwUserId);
            this.unpackField(ref this.bAutoSaveBank);
            this.unpackField(ref this.bAutoSaveWallet);
            this.unpackField(this.szResultInfo);
        }

        public override string ToString()
        {
            return string.Format("{0}, bSuccess: {1}, dwFlag: {2}, dwUserId: {3}, bAutoSaveBank: {4}, bAutoSaveWallet: {5}, szResultInfo: {6}",
                base.ToString(), this.bSuccess, this.dwFlag, this.dwUserId, this.bAutoSaveBank, this.bAutoSaveWallet, this.ResultInfo);
        }
    }
    #endregion

    #region 追加：登录锁桌设置
    public class WPServer_TableLock_Config : BasePacker
    {
        /// <summary>
        /// The body is 14 bytes: two 1-byte values followed by three 4-byte ints.
        /// </summary>
        public const int _SIZE= 14;

        // server --> Client
        public byte bEnable;		// 服务器使能锁桌功能
        public byte byMinLockVip;		// 最低锁桌VIP等级
        public int iMinLockGoldCoin;		// 最低锁桌数银
        public int iMinLockGoldPoint;	// 最低锁金币
        public int iMinExperienceLevel;		// 最低锁定档次

        /// <summary>
        /// Fills the fields from the received body in declaration order; this class overrides no
        /// packing method.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bEnable);
            this.unpackField(ref this.byMinLockVip);
            this.unpackField(ref this.iMinLockGoldCoin);
            this.unpackField(ref this.iMinLockGoldPoint);
            this.unpackField(ref this.iMinExperienceLevel);
        }
        public override string ToString()
        {
            return string.Format("{0}, BEnable: {1}, ByMinLockVip: {2}, IMinLockGoldCoin: {3}, IMinLockGoldPoint: {4}, IMinExperienceLevel: {5}",
                base.ToString(), this.bEnable, this.byMinLockVip, this.iMinLockGoldCoin, this.iMinLockGoldPoint, this.iMinExperienceLevel);
        }
    }
    #endregion

    #region 追加：幸运币功能及配置
    public class GS_LuckyCoin_Config : BasePacker
    {
        /// <summary>
        /// The body is 21 bytes: five 1-byte flags (5) and four 4-byte values, counting the float
        /// fee rate (16).
        /// </summary>
        public const int _SIZE = 21;

        public byte bEnabled;		// 幸运币功能总开关
        public byte bCanFreeCharge;		// 是否允许赠送
        public int iMinRoundForFree;		// 允许赠送最小牌局
        public int iTaskValidRound;		// 任务有效时间
        public float fBuyTaskFeeRate;		// 任务购买费率
        public byte bPureFreeCharge;		// 是否允许完全免费赠送
        public byte bForceBuy;		// 是否强制购买
        public int iMinHallBroadCastCardIndex;		// 大厅广播牌型
        public byte bOpen;

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bEnabled);
            this.unpackField(ref this.bCanFreeCharge);
            this.unpackField(ref this.iMinRoundForFree);
            this.unpackField(ref this.iTaskValidRound);
            this.unpackField(ref this.fBuyTaskFeeRate);
            this.unpackField(ref this.bPureFreeCharge);
            this.unpackField(ref this.bForceBuy);
            this.unpackField(ref this.iMinHallBroadCastCardIndex);
            // bOpen is read last, after the card index, even though it sits at the end of the byte
            // fields.
            this.unpackField(ref this.bOpen);
        }
    }
    public class _GS_Time_Range : BasePacker
    {
        /// <summary>
        /// The body is two 8-byte doubles, begin then end, and the constructor starts both at 0.0.
        /// </summary>
        public const int _SIZE = 16;

        public double dBeginTime;
        public double dEndTime;

        public _GS_Time_Range()
        {
            this.dBeginTime = 0.0;
            this.dEndTime = 0.0;
        }

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.dBeginTime);
            this.unpackField(ref this.dEndTime);
        }
    }
    public class _GS_TableIndex_Range : BasePacker
    {
        /// <summary>
        /// The body is two 4-byte ints, read begin then end.
        /// </summary>
        public const int _SIZE = 8;

        public int iBeginTableIndex;
        public int iEndTableIndex;

        public _GS_TableIndex_Range()
        {
            this.iBeginTableIndex = 0;
            this.iEndTableIndex = 0;
        }

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.iBeginTableIndex);
            this.unpackField(ref this.iEndTableIndex);
        }
    }
    public class _GS_LuckyPrise_Item : BasePacker
    {
        /// <summary>
        /// The body is 34 bytes: card type index 4, the 22-byte name buffer, then two 4-byte
        /// floats.
        /// </summary>
        public const int _SIZE = 34;

        public int iCardTypeIndex;
        public float fBonusPoolPercent;
        public float fPriseRate;
        private byte[] strCardTypeName = new byte[22];

        public _GS_LuckyPrise_Item()
        {
            this.iCardTypeIndex = 0;
            this.fBonusPoolPercent = 0;
            this.fPriseRate = 0;
        }

        public string CardTypeName { get { return Utils.Utf8BytesToUtf8String(this.strCardTypeName); } }

        /// <summary>
        /// The name buffer is read second, between the index and the floats rather than in
        /// declaration order. Keep this sequence to match the wire.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.iCardTypeIndex);
            this.unpackField(this.strCardTypeName);
            this.unpackField(ref this.fBonusPoolPercent);
            this.unpackField(ref this.fPriseRate);
        }
    }
    public class _GS_TableFactor_Item : BasePacker
    {
        /// <summary>
        /// The body is a single 8-byte double.
        /// </summary>
        public const int _SIZE = 8;

        public double dTableFactor;

        public _GS_TableFactor_Item()
        {
            this.dTableFactor = 0.0;
        }

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.dTableFactor);
        }
    }
    // 时间段的列表
    public class GS_LuckyCoin_TimeRange_List : NetMsg_List<_GS_Time_Range>
    {
        /// <summary>
        /// All four list messages declare the same 1020-byte size, whatever their item size (16, 8,
        /// 34 or 8 bytes).
        /// </summary>
        public const int _SIZE = 1020;
    }
    // 桌号段的列表
    public class GS_LuckyCoin_TableIndex_List : NetMsg_List<_GS_TableIndex_Range>
    {
        public const int _SIZE = 1020;
    }
    // 奖励列表
    public class GS_LuckyCoin_LuckyPrise_List : NetMsg_List<_GS_LuckyPrise_Item>
    {
        public const int _SIZE = 1020;
    }
    // 系统修正因子列表
    public class GS_LuckyCoin_TableFactor_List : NetMsg_List<_GS_TableFactor_Item>
    {
        public const int _SIZE = 1020;
    }
    public class GS_LuckyCoin_Config_2 : BasePacker
    {
        /// <summary>
        /// The body is 41 bytes: bUseSvcFeeBet 1, fBetSvcFeeRatio as an 8-byte double, then eight
        /// 4-byte reserved ints (32).
        /// </summary>
        public const int _SIZE = 41;

        public int[] iReserved = new int[8];
        public byte bUseSvcFeeBet;
        public double fBetSvcFeeRatio;

        /// <summary>
        /// The reserved block is read last although it is declared first. The eight ints fill the
        /// existing array, so its length of 8 fixes the byte count.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bUseSvcFeeBet);
            this.unpackField(ref this.fBetSvcFeeRatio);
            this.unpackField(this.iReserved);
        }
    }

    public class GS_LuckyCoin_Order_Req : BasePacker
    {
        /// <summary>
        /// The body is a single 2-byte Int16.
        /// </summary>
        public const int _SIZE = 2;

        public Int16 sReserved;

        /// <summary>
        /// The value is packed as given. packMsgBody and unpackMsgBody use the same single field,
        /// so the class can be both written and read.
        /// </summary>
        public GS_LuckyCoin_Order_Req(Int16 sR)
        {
            this.sReserved = sR;
        }

        protected override void packMsgBody()
        {
            packField(this.sReserved);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.sReserved);
        }
    }
    public class GS_LuckyCoin_Order_Res : BasePacker
    {
        public const int _SIZE = 1;

        public byte bOrdered;

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bOrdered);
        }
    }

    public class GS_LuckyCoin_Buy_Resp : BasePacker
    {
        /// <summary>
        /// The body is 16 bytes: result 1, three 4-byte ints (12), the Int16 valid count 2, and the
        /// auto-buy flag 1.
        /// </summary>
        public const int _SIZE = 16;
        public enum LUCKBUY_RES
        {
            lbrSuccess = 0,		// 成功购买
            lbrWatcher = 1,		// 观察者
            lbrDisable = 2,		// 禁用幸运币
            lbrClose = 3,		// 关闭幸运币
            lbrAutoBuy = 4,		// 正在自动购买，正常情况下不会通知到客户端，只有是设置自动购买的协议才会通知到客户端自动购买成功
            lbrAlreadyBuy = 5,		// 说明玩家今天已经购买幸运币
            lbrPlaying = 6			// 告知牌局中无法购买幸运币
        }

        /// <summary>
        /// Holds a LUCKBUY_RES value in one byte; compare it with a cast such as
        /// (byte)LUCKBUY_RES.lbrSuccess, which is 0.
        /// </summary>
        public byte byResult;		// 结果
        public int iLuckyCoin;		// 幸运币值
        public int iLuckyCoinBaseMoney;					// 赠送到时候，赠送任务的基准价格
        public int iLuckyCoinFee;		// 赠送手续费
        public Int16 sLuckyCoinValidCount;		// 本条幸运币，一天可以使用的次数
        public byte bLuckyCoinAutoBuy;

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.byResult);
            this.unpackField(ref this.iLuckyCoin);
            this.unpackField(ref this.iLuckyCoinBaseMoney);
            this.unpackField(ref this.iLuckyCoinFee);
            this.unpackField(ref this.sLuckyCoinValidCount);
            this.unpackField(ref this.bLuckyCoinAutoBuy);	// 是否自动购买幸运币
        }
    }

    public class GS_LuckyCoin_Set_AutoBuy_Req : BasePacker
    {
        public const int _SIZE = 1;

        public byte bAutoBuy;		// 是否自动购买幸运币

        /// <summary>
        /// The same single byte is packed and unpacked, so this request can be both written and
        /// read.
        /// </summary>
        public GS_LuckyCoin_Set_AutoBuy_Req(byte bAB)
        {
            this.bAutoBuy = bAB;
        }

        protected override void packMsgBody()
        {
            packField(this.bAutoBuy);
        }
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bAutoBuy);
        }
    }
    public class GS_LuckyCoin_Set_AutoBuy_Resp : BasePacker
    {
        /// <summary>
        /// The body is two 1-byte fields, success then resulting state.
        /// </summary>
        public const int _SIZE = 2;

        public byte bSuccess;		// 是否设置成功
        public byte bIsAutoBuy;		// 设置之后的自动购买状态

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bSuccess);
            this.unpackField(ref this.bIsAutoBuy);
        }
    }
    public class GS_LuckyCoin_User_Status : BasePacker
    {
        /// <summary>
        /// The body is 8 bytes: two 1-byte flags, then three Int16 counters of 2 bytes each.
        /// </summary>
        public const int _SIZE = 8;

        public byte bIsAutoBuy;
        public byte bOrdered;		// 保留兼容原有通讯
        public Int16 sNeedGameRound;
        public Int16 sLuckyCoinGameRound;		// 本条幸运币的剩余牌局
        public Int16 sLuckyCoinValidCount;		// 本条幸运币，一天可以使用的次数

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bIsAutoBuy);
            this.unpackField(ref this.bOrdered);
            this.unpackField(ref this.sNeedGameRound);
            this.unpackField(ref this.sLuckyCoinGameRound);
            this.unpackField(ref this.sLuckyCoinValidCount);
        }
    }

    public class GS_LuckyCoin_ExchangePrise_Res : BasePacker
    {
        /// <summary>
        /// The body is 23 bytes: userID 4, three 4-byte ints (12), the Int16 count 2, bPercent 1,
        /// and the float rate 4.
        /// </summary>
        public const int _SIZE = 23;

        public uint userID;
        public int iLuckyCoin;
        public int iPriseIndex;
        public int iExchangedMoney;
        public Int16 sLuckyCoinValidCount;		// 本条幸运币，今天可以兑奖的次数
        public byte bPercent;		// 奖池分成比例
        public float fPriseRate;		// 兑奖比例

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.userID);
            this.unpackField(ref this.iLuckyCoin);
            this.unpackField(ref this.iPriseIndex);
            this.unpackField(ref this.iExchangedMoney);
            this.unpackField(ref this.sLuckyCoinValidCount);
            this.unpackField(ref this.bPercent);
            // The float rate is the last 4 bytes of the body.
            this.unpackField(ref this.fPriseRate);
        }
    }


    #endregion

    #region 幸运币系统2.0
    public class GS_LuckyCoin_IsOpen : BasePacker
    {
        public const int _SIZE = 1;

        public byte bOpen;

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bOpen);
        }
    }
    #endregion

    #region 追加：奖池系统通讯协议
    public class GS_Set_Bonus_Pool : BasePacker
    {
        /// <summary>
        /// The body is 40 bytes: four Int64 amounts (32), the uint dwState (4) and a 4-byte float.
        /// </summary>
        public const int _SIZE = 40;

        public Int64 iTotalAmount;		// 奖池总奖金
        /// <summary>
        /// Test bits one at a time; for example, (dwState &amp; 2) != 0 checks bit d1.
        /// </summary>
        public uint dwState;		// 功能开关 d0-不保留下次使用 d1-启用全局奖池
        public Int64 iMaxTotalAmount;		// 最大奖池值
        public Int64 iBeginRollbackTotal;		// 开始扣除公共奖池值
        public Int64 iPerRollbackValue;		// 下次扣除公共奖池的最低值
        public float fMaxBonusRate;

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.iTotalAmount);
            this.unpackField(ref this.dwState);
            this.unpackField(ref this.iMaxTotalAmount);
            this.unpackField(ref this.iBeginRollbackTotal);
            this.unpackField(ref this.iPerRollbackValue);
            this.unpackField(ref this.fMaxBonusRate);
        }
    }
    public class GS_Update_Bonus_Pool : BasePacker
    {
        /// <summary>
        /// The body is 24 bytes: op 4, two Int64 amounts (16), and the user id 4.
        /// </summary>
        public const int _SIZE = 24;

        /// <summary>
        /// ePush and ePop take the next implicit values, 2 and 3. Since op is a uint, compare it
        /// with a cast such as (uint)OP.ePush.
        /// </summary>
        public enum OP
        {
            eNone = 0,
            eLoad = 1,	// 首次加载奖池
            ePush,  // 推送新的奖励（桌面立刻刷新）
            ePop,     // 奖励被取出（当发奖时奖池不足时，启用）
        }

        public uint op;
        public Int64 iBonus;		// 本次投注到奖池的奖金数额
        public Int64 iNowTotalAmount;		// 当前奖池总奖金（包括本次投注产生的奖金数额）
        public uint dwUserID;		// 投注人ID

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.op);
            this.unpackField(ref this.iBonus);
            this.unpackField(ref this.iNowTotalAmount);
            this.unpackField(ref this.dwUserID);
        }
    }
    #endregion

    #region 追加：新手赛相关消息
    public class Msg_Json_New_Match_Info : BasePacker
    {
        /// <summary>
        /// The body is 100 bytes: gamelogo 4, two six-int arrays (48), six single ints (24), and
        /// the six-int obligate array (24).
        /// </summary>
        public const int _SIZE = 100;

        public int[] basescore = new int[6]; // 底分
        public int[] gamepeople = new int[6]; // 最大人数
        public int gamelogo; // 默认为1
        public int gamenumber; // 房间类型
        public int lTotal;
        public int lWin;
        public int lLose;
        public int lMaxMoney;
        public int lMaxKill;
        public int[] obligate = new int[6];

        /// <summary>
        /// Only gamelogo gets a nonzero default. The arrays start zero-filled at their fixed length
        /// of 6, which the 100-byte size depends on.
        /// </summary>
        public Msg_Json_New_Match_Info()
        {
            this.gamelogo = 1;
        }

        /// <summary>
        /// Packs gamelogo first, ahead of the arrays, unlike declaration order. Each array
        /// contributes all 6 ints even when entries are unused.
        /// </summary>
        protected override void packMsgBody()
        {
            this.packField(this.gamelogo);
            this.packField(basescore);
            this.packField(gamepeople);
            this.packField(this.gamenumber);
            this.packField(this.lTotal);
            this.packField(this.lWin);
            this.packField(this.lLose);
            this.packField(this.lMaxMoney);
            this.packField(this.lMaxKill);
            this.packField(obligate);
        }
    }
    public class GS_HALL_New_Match_Info_RESP : BasePacker
    {
        public const int _SIZE = 100;

        public int[] basescore = new int[6]; // 底分
        public int[] gamepeople = new int[6]; // 最大人数
        public int gamelogo; // 默认为1
        public int gamenumber; // 房间类型
        public int lTotal;
        public int lWin;
        public int lLose;
        public int lMaxMoney;
        public int lMaxKill;
        public int[] obligate = new int[6];

        public override string ToString()
        {
            return string.Format("{0}, Gamelogo: {1}, Basescore: {2}, Gamepeople: {3}, Gamenumber: {4}, LTotal: {5}, LWin: {6}, LLose: {7}, LMaxMoney: {8}, LMaxKill: {9}, Obligate: {10}",
                base.ToString(), this.gamelogo, this.basescore, this.gamepeople, this.gamenumber, this.lTotal, this.lWin, this.lLose, this.lMaxMoney, this.lMaxKill, this.obligate);
        }

        /// <summary>
        /// Reads the same 100-byte layout that Msg_Json_New_Match_Info packs, in the same order,
        /// starting with gamelogo.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.gamelogo);
            this.unpackField(this.basescore);
            this.unpackField(this.gamepeople);
            this.unpackField(ref this.gamenumber);
            this.unpackField(ref this.lTotal);
            this.unpackField(ref this.lWin);
            this.unpackField(ref this.lLose);
            this.unpackField(ref this.lMaxMoney);
            this.unpackField(ref this.lMaxKill);
            // obligate is read last into its existing 6-int array.
            this.unpackField(this.obligate);
        }
    }

    // 寻座消息
    public class GS_HALL_Find_Seat_Req : BasePacker
    {
        public const int _SIZE = 10;

        public byte byRequest;
        public byte byRoomID;
        public byte byRoomStation; // 房间座位号
        public UInt32[] dwReservered = new UInt32[2]; // 保留字段，填0填满10字节

        /// <summary>
        /// Stores roomType in the first reserved word. byRequest, byRoomID and byRoomStation stay 0
        /// unless set after construction.
        /// </summary>
        public GS_HALL_Find_Seat_Req(uint roomType)
        {
            dwReservered[0] = roomType;
        }

        /// <summary>
        /// Sends the three single bytes, then both reserved words.
        /// </summary>
        protected override void packMsgBody()
        {
            this.packField(this.byRequest);
            this.packField(this.byRoomID);
            this.packField(this.byRoomStation);
            this.packField(this.dwReservered);
        }

        public override string ToString()
        {
            return string.Format("{0}, ByRoomId: {1}, ByRoomStation: {2}, DwReservered: {3}",
                base.ToString(), this.byRoomID, this.byRoomStation, this.dwReservered);
        }
    }
    public class GS_HALL_Find_Seat_RESP : BasePacker
    {
        /// <summary>
        /// The body is 10 bytes: two single bytes and two 4-byte reserved words.
        /// </summary>
        public const int _SIZE = 10;

        public byte byRoomID;
        public byte byRoomStation; // 房间座位号
        public UInt32[] dwReservered = new UInt32[2]; // 保留字段，填0填满10字节

        /// <summary>
        /// Treats the first reserved word as a status, where 0 is success and any other value is
        /// failure. It reflects the server only after unpacking.
        /// </summary>
        public bool Success
        {
            get { return this.dwReservered[0] == 0; }
        }

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.byRoomID);
            this.unpackField(ref this.byRoomStation);
            this.unpackField(this.dwReservered);
        }

        public override string ToString()
        {
            return string.Format("{0}, ByRoomId: {1}, ByRoomStation: {2}, DwReservered: {3}, Success: {4}",
                base.ToString(), this.byRoomID, this.byRoomStation, this.dwReservered, this.Success);
        }
    }
    #endregion
}
