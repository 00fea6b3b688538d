/*
 * Declares the shared enums, bit-flag constants, small serializable structs, interfaces and
 * delegates that other code uses for safe-box, sign-in, VIP, room, match, prop, login, socket and
 * card-game values. No member here runs logic; what matters is each member's integer, so many
 * enums fix explicit numbers, give one number several names, or mark a range with BEGIN/END, CNT
 * or COUNT members. Flag sets such as PropOpt, PushMessageType, the bitmap part of LOGIN_TYPE and
 * GS_NODE_FLAGEX are meant to be combined with bitwise OR and tested with AND. The Eldeto.gd
 * namespace holds the card suits, points, hand types and tribute and round stages of a card game.
 */
using Eldeto.Common;
using Eldeto.Common.TrList;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Eldeto.Common
{
    /// <summary>
    /// QUERY and FETCH are 0 and 1; the outcome of either is an EM_VIP_PRISE_RESULT, where only
    /// SUCCESS is 0 and every failure reason is non-zero.
    /// </summary>
    public enum EM_VIP_PRISE_OP
    {
        QUERY = 0,
        FETCH = 1,
    }

    public enum EM_VIP_PRISE_RESULT
    {
        SUCCESS = 0,
        FAIL = 1,
        NOT_VIP = 2,
        GAME_UNSET = 3,
        STATE_ERROR = 4,
        DB_ERROR = 5,
    }

    /// <summary>
    /// SAVE and DRAW are fixed at 0 and 1, while SAVE_AUTO has no explicit value and so takes the
    /// next integer, 2; inserting a member before it would change that number.
    /// </summary>
    public enum EM_SAFEBOX_OP
    {
        SAVE = 0,
        DRAW = 1,
        SAVE_AUTO,
    }

    /// <summary>
    /// Members are declared out of numeric order and their values are not contiguous, so the
    /// declared position tells nothing; no value here also appears in EM_SAFEBOX_PSW_STATE, so one
    /// code identifies a member of only one of the two enums.
    /// </summary>
    public enum EM_SAFEBOX_MONEYOP_RESP
    {
        BANK_FAIL_FIRSTUSE_PSW_NULL = 9,
        BANK_DRAWMONEY_SUCCESS = 1,
        BANK_DRAWMONEY_FAIL_MONEY_L = 2,
        BANK_DRAWMONEY_FAIL_INGS = 3,
        BANK_DRAWMONEY_FAIL_PASSWORD = 4,
        BANK_DRAWMONEY_FAIL_PLAYING = 15,
        BANK_DRAWMONEY_FAIL_LOCKED = 16,
        BANK_DRAWMONEY_FAIL_EXCEPTION = 18,
        BANK_SAVEMONEY_SUCCESS = 5,
        BANK_SAVEMONEY_FAIL_MONEY_L = 6,
        BANK_SAVEMONEY_FAIL_INGS = 7,
        BANK_SAVEMONEY_FAIL_PLAYING = 8,
        BANK_SAVEMONEY_FAIL_EXCEPTION = 21,
        BANK_SAVEMONEY_FAIL_PASSWORD = 22,
        BANK_OP_FAIL_NOUSER = 17,
        BANK_OP_FAIL_TOO_FAST = 23,
        PROP_BANK_FAIL_VIPGRADE_LOW = 33,
    }

    public enum EM_SAFEBOX_PSW_STATE
    {
        /// <summary>
        /// Codes 10 to 14 sit in the gap between BANK_FAIL_FIRSTUSE_PSW_NULL (9) and
        /// BANK_DRAWMONEY_FAIL_PLAYING (15) of EM_SAFEBOX_MONEYOP_RESP, so money and password
        /// results share one number space without overlap.
        /// </summary>
        BANK_CHGPSW_SUCCESS = 10,
        BANK_CHGPSW_FAIL_INGS = 11,
        BANK_CHGPSW_FAIL_OLD = 12,
        BANK_CHGPSW_FAIL_NEW_MIN_SIX = 13,
        BANK_CHGPSW_FAIL_NETBUSY = 14,
    }

    public enum EM_SAFEBOX_RSTPSW_RESULT
    {
        /// <summary>
        /// Only SUCCESS is zero, so a plain non-zero test separates the two failure kinds, FAIL and
        /// FAIL_MSG, from success.
        /// </summary>
        SUCCESS = 0,
        FAIL = 1,
        FAIL_MSG = 2,
    }

    public enum EM_OP_SIGNIN_REQ : int
    {
        /// <summary>
        /// QUERY and FETCH use the same 0 and 1 as EM_OP_TURNTABLE and EM_VIP_PRISE_OP; the login
        /// variants follow at 2 and 3.
        /// </summary>
        QUERY = 0,
        FETCH = 1,
        EM_QUERYLOGIN = 2,
        EM_FETCHLOGIN = 3,
        REQ_MORE = 4, // value not given by the code
    }

    public enum EM_OP_SIGNIN_RESP : int
    {
        /// <summary>
        /// EM_CANT_FETCH is the only negative value; the three others form the ordered stages 0, 1
        /// and 2, so a value greater than or equal to EM_FETCHING means fetching has started.
        /// </summary>
        EM_CANT_FETCH = -1,
        EM_CAN_FETCH = 0,
        EM_FETCHING = 1,
        EM_FETCHED = 2,
    }

    public enum EM_OP_TURNTABLE : int
    {
        QUERY = 0,
        FETCH = 1,
        GAME = 2
    }

    public enum EM_YOU_LEFT_ROOM : byte
    {
        /// <summary>
        /// The byte base means every reason must fit in 0 to 255.
        /// </summary>
        Normal = 0,	// 正常离开
        Match = 1,
        QueueLossParnter = 2,	//队列挂接跳转后的座位被抢
        Subscriber = 3,	//原有座位候补,游戏时由大厅自动重入
        STANDUP = 4,	//站起
        CHANGEROOM = 5,	//换房
        SITDOWN = 6,	//坐下
        KICKOUT = 7,	//踢出
        DAY_WIN_LIMIT = 8,	//当日赢取上限,站起而已,代码重复利用
        // value not given by the code
        TooLong = 9,
        FinishedMaxCycle = 10,
        BeDismissed = 11,
    }

    public enum MatchAwardType
    {
        /// <summary>
        /// Money and Tick are second names for Gold (0) and Coupon (1), so comparing with either
        /// name gives the same result.
        /// </summary>
        Gold = 0,
        Coupon = 1,
        PhoneFare = 2,
        RealAward = 3,
        Money = Gold,
        Tick = Coupon,
    }

    public enum EM_MatchType
    {
        /// <summary>
        /// Each prize kind here is one higher than the same-named MatchAwardType member (Gold is 1
        /// here, 0 there), so a plain cast between the two enums lands on a different name; 0 is
        /// reserved for Unknown.
        /// </summary>
        Unknown = 0,
        Gold = 1,
        Coupon = 2,
        PhoneFee = 3,
        RealAward = 4,
    }


    // ----------------------------------------------------------------
    // PROP_OP : 玩家背包界面中使用道具的操作类型，区别使用道具的游戏模块
    // ----------------------------------------------------------------
    public enum PROP_OP
    {
        /// <summary>
        /// op_other has no explicit value and follows op_use, so it is 2.
        /// </summary>
        op_none = 0,
        op_use = 1,		// 使用 - 直接使用道具
        op_other,			// 其他 - 烟花，嘟嘟棒，踢人卡，防踢卡
    }

    // ----------------------------------------------------------------
    // VarChangeTable : 换桌用的临时信息(断线重连使用)
    // ----------------------------------------------------------------
    [Serializable]
    struct VarChangeTable
    {
        /// <summary>
        /// Stored as a ushort table and a byte chair, so table numbers range 0 to 65535 and chairs
        /// 0 to 255.
        /// </summary>
        public ushort idTable;
        public byte idChair;
        /// <summary>
        /// The _last pair keeps the seat held before the change next to the current one, so both
        /// positions are available at once.
        /// </summary>
        public ushort idTable_last;
        public byte idChair_last;
    }

    // ----------------------------------------------------------------
    // VarEnterRoom :
    // ----------------------------------------------------------------
    [Serializable]
    struct VarEnterRoom
    {
        /// <summary>
        /// This struct and VarChangeTable carry no access modifier, so they are internal and only
        /// code in this assembly can use them.
        /// </summary>
        public uint userId;
        public uint serverId;

        public bool bConnectNext;		// 是否继续去链接下一服务器

        public bool isCutUserReturnII;
    };

    // 认证状态位
    enum MS_FLAG
    {
        /// <summary>
        /// HACKER and NOT_REAL_NAME are separate bits, so a value of 3 carries both and NONE
        /// carries neither.
        /// </summary>
        NONE = 0,
        HACKER = 1,	//是否为记录黑客,0:正常,1:黑客
        NOT_REAL_NAME = 2,//是否不进行实名认证,0:需要认证,1:不需要认证
    }

    // -----------------------------------------------------------
    // 道具选项(ePropOpt)
    //	在游戏中，随私人房，比赛也限制哪些游戏中不能使用
    // - 几个常用的自行用按位加或
    // -----------------------------------------------------------
    [Flags]
    public enum PropOpt
    {
        /// <summary>
        /// Common is zero, so Enum.HasFlag(PropOpt.Common) is true for any value; test the other
        /// bits instead, e.g. GeneralGame | Bag is 0x05 and (value &amp; PropOpt.Bag) != 0 detects
        /// the bag limit.
        /// </summary>
        Common = 0x00,			// 通用

        GeneralGame		// 普通游戏模式中，游戏限制是否可用
        = 0x01,

        MatchGame		// 比赛模式中，游戏限制是否可用
        = 0x02,

        Bag				// 背包内限制是否可用
        = 0x04,

        Hall			// 大厅限制是否可用
        = 0x08,

        /// <summary>
        /// CanNot is its own bit, 0x10, so it can be OR'd onto any other restriction without
        /// changing those bits.
        /// </summary>
        CanNot = 0x10,		// 这是个通用需求，表征任何场合都不能使用
    }

    // ------------------------------------------------------------------------
    // 道具种类(PropKind) (属于)
    // ------------------------------------------------------------------------
    public enum EM_PropKind
    {
        /// <summary>
        /// Only two kinds are named, and AvatarFrame is 29; other numbers cast to this type have no
        /// name.
        /// </summary>
        None = 0,	// 无
        AvatarFrame = 29	// 头像框
    }

    public enum eGameUnitType : byte
    {
        /// <summary>
        /// Backed by byte; the values run 0 to 12 with no gaps, so a new unit type would take 13.
        /// </summary>
        NONE = 0,
        JETTON = 1,
        SILVER = 2,
        GOLDMONEY = 3,	//金币
        SCORE = 4,	//积分
        PROP = 5,
        GLORY = 6,
        VIP = 7,
        PRODUCT = 8,
        CARD = 9,
        GOLDPOINT = 10, //金豆
        GOLDIngots = 11,	//金锭
        TYPE_DASHIFENG = 12	//大师分
    };

    // 登录类型
    public enum LOGIN_TYPE
    {
        /// <summary>
        /// Members up to MB_CK_CODE are single bits from 1 to 1024 meant to be OR'd together, e.g.
        /// MOBILE | MD5 is 20; a bit is tested with (value &amp; (int)LOGIN_TYPE.MD5) != 0.
        /// </summary>
        VER29 = 1, // bitmap 在NNW中删除，用于区分服务端协议
        PASSPOD = 2, //bitmap 在NNW中删除，验证服务端密码
        MOBILE = 4, //bitmap
        ID = 8, //bitmap 在服务端代表用户ID
        MD5 = 16, //bitmap 使用平台分配的md5值登录，需要有来源平台验证文件
        NOLIST = 32, //bitmap，调用快速开始函数时，服务端针对此位处理的逻辑为，先找促销场，再找普通场，但客户端
                     //如果未调用快速开始函数，而直接调用了坐下协议，则服务端会判断此标记位，如果设置不进行促销场
                     //的判断
        VISITOR = 64, //bitmap，要在NNW 0929中加入，增加游客登录
        CLIENTIP = 128,
        ACS_PTID = 256, //bitmap
        ACS_USERID = 512, //bitmap
        MB_CK_CODE = 1024, //bitmap

        /// <summary>
        /// MD5_PSW, ACS_AUTHEN and NEED_REGISTER reuse 1, 2 and 4, the values of VER29, PASSPOD and
        /// MOBILE, so within this enum they compare equal to those members and ToString cannot tell
        /// them apart.
        /// </summary>
        MD5_PSW = 1,

        ACS_AUTHEN = 2,
        NEED_REGISTER = 4,    // 是否需要帮客户自动注册
    };

    // 游戏规则相关事件(严格意义上，属于牛牛类)
    public enum eRuleStrType
    {
        /// <summary>
        /// Three stages of a round, numbered in the order they occur: 0 at the start, 1 at the end,
        /// 2 for events in between.
        /// </summary>
        Start = 0,		// 开局
        Dieout = 1,		// 结束
        Process = 2,		// 过程中
    };

    /// <summary>
    /// 全员赛状态
    /// </summary>
    public enum eUiHintPush
    {
        /// <summary>
        /// No member has an explicit value, so they number 0 to 11 in declaration order
        /// (eUI_FullMatch_Wait is 0, eUI_NextRound_Hint is 11); reordering or inserting changes
        /// every later number.
        /// </summary>
        eUI_FullMatch_Wait,			// 等待全员赛比赛开启
        eUI_TimeMatch_Signup_Hint,	// 开战提醒界面
        eUI_TimeMatch_PreHint,		// 限时赛比赛准备提示
        eUI_TimeMatch_Wait,			// 比赛开始前等待
        eUI_NextRound_Wait,			// 非晋级成功界面,观战倒计时
        eUI_NextRound_Success,		// 晋级比赛成功.获得奖励
        eUI_NextRound_Failed,		// 比赛失败
        eUI_NextRound_Heath,		// 比赛血量游戏式的比赛...扣血
        eUI_EndRound_Rank,			// 比赛结束排名界面
        eUI_MatchStart_Faile,		// 比赛开始失败
        eUI_MatchGroup_Wait,		// 等待下一轮分组
        eUI_NextRound_Hint			// 等待下一轮比赛开始
    };
    public enum eUiHintUpdate
    {
        /// <summary>
        /// Implicitly 0, 1 and 2 in the order written.
        /// </summary>
        FullMatch_Wait,
        NextRound_Wait,
        SelfRank
    };

    // 全员赛比赛请求
    public enum eMatchRequest
    {
        /// <summary>
        /// Numbering starts at 1, so a default or zero eMatchRequest has no name.
        /// </summary>
        SignUp = 1,		// 报名
        Cancel = 2,		// 取消报名
        Abandon = 3		// 放弃比赛
    };

    public enum eRankListType
    {
        ALL = 0,			// 全部玩家
        ACTIVE_ONLY = 1,			// 仅活动玩家
    }

    //VIP特权类型
    public enum eVipRightType
    {
        /// <summary>
        /// Rights run 1 to 12 with no gaps, so 0 is not a right.
        /// </summary>
        BuyAward = 1,			//购买低保奖励下限	    
        VipLoginBC = 2,         //VIP上线公告
        ShopDiscountProp = 3,   //商城VIP道具打折
        ShopDiscountJetton = 4, //商城VIP筹码打折
        RewardToken = 5,	    //大奖赛VIP奖券比例
        FashionNick = 6,	    //VIP独享尊贵花名
        GoogLogo = 7,	        //VIP尊贵标志
        FreeIcon = 8,	        //魔法装扮免费
        FreeCacheCard = 9,	    //VIP免费领取记牌器
        VipBomb = 10,		    //VIP爆炸道具权限
        VipSignin = 11,         //VIP签到领取筹码数翻倍
        VipKick = 12		    //VIP玩家踢人免费(无需消耗道具)
    }

    public enum ENUM_STATE
    {
        /// <summary>
        /// Each state is a single bit (2, 4, 8); the enum has no Flags attribute, so a combination
        /// such as HEADINFO | MIDDLEINFO gives 6, which has no name of its own.
        /// </summary>
        HEADINFO = 2,  // 表示亮出头像（亮牌状态）
        MIDDLEINFO = 4,  // 在亮出头像情况下,再提示当前用户左右座位上的牌型信息,相对专业化,比如在叫庄环节,庄家查看闲家牌型信息
        ENDINFO = 8  // 开盘结算阶段显示全部信息
    };

    // 设置规则
    public enum EM_NNRuleID
    {
        /// <summary>
        /// NONE is -1 so that every real rule, starting at 0, is non-negative; DEFAULT_or_TongBi,
        /// ONLY_ONE_RULE and TongBi are three names for the same value 0.
        /// </summary>
        NONE = -1,	// 没有规则
        DEFAULT_or_TongBi = 0,

        ONLY_ONE_RULE = 0,	// 只有一个规则
        TongBi = 0,	// 通比

        QiangZhuang = 1,	// 抢庄
        HuanYiZhang = 2,	// 换一张
        FengKuangJiaZhu = 3,	// 疯狂加注
        BaiRen = 4,	// 摆人(百人游戏,这个ID也要节省) 
        DuoBeiQiangZhuang = 5,	// 多倍抢庄

        COUNT = 6,	// 原始规则定义的总规则数

        /* 扩展部分 */
        BOX_RULE = 10, // 10. 箱庄规则扩展10个ID
        BOX_TongBi = 10,	// 10.箱庄-通比(约定用户使用通比时,永远上庄)
        BOX_QiangZhuang = 11,	// 11.箱庄-抢庄
        BOX_HuanYiZhang = 12,	// 12.箱庄-换一张
        BOX_FengKuangJiaZhu = 13,	// 13.箱庄-疯狂加注

        /// <summary>
        /// COUNT_ALL is one past the highest rule, 13, while COUNT, 6, is one past the base rules 0
        /// to 5; the numbers 7 to 9 have no name.
        /// </summary>
        COUNT_ALL = 14	// 全部规则数
    };

    // WIFI连接点类型
    public enum EM_PROVIDER_TYPE
    {
        /// <summary>
        /// NONE is 0 and the carriers take 1 to 3, with CNT (4) one past them, so a loop from 1
        /// while less than CNT visits each carrier.
        /// </summary>
        NONE = 0x00,		// 此标记为了向下兼容(老的协议用这个),无任何服务商

        CHINA_MOBILE = 0x01,		// 运营商：CMCC(2014.07月增加Mark) 中国移动
        CHINA_UNICOM = 0x02,		// 运营商：UNICOM(2014.07月增加Mark) 中国联通
        CHINA_TELCOM = 0x03,		// 运营商：CHINANET(2014.07月增加Mark) 中国电信

        CNT = 0x04,		// 实际运营商类型
        /// <summary>
        /// CNT_WIFI_BEGIN equals WIFI_CHINA_MOBILE (0x64, 100) and CNT_WIFI_END (0x68, 104) is one
        /// past WIFI_CHINA_TIECOM, so a value v is a WIFI code when 100 &lt;= v &lt; 104, e.g. 0x66
        /// gives offset 2 from the start.
        /// </summary>
        CNT_WIFI_BEGIN = 0x64,		// 本身是在Mask中的，不要改变这个值(修改相应函数也需要修改)

        WIFI_CHINA_MOBILE = 0x64,	// WIFI 中国移动
        WIFI_CHINA_UNICOM = 0x65,	// WIFI 中国联通
        WIFI_CHINA_TELCOM = 0x66,	// WIFI 中国电信
        WIFI_CHINA_TIECOM = 0x67,	// WIFI 中国铁通

        CNT_WIFI_END = 0x68,	// 实际WIFI运营商类型
        CMCT = 0x05, // value not given by the code
    };

    // VIP位置
    public enum EM_VIPPOS
    {
        /// <summary>
        /// NONE and the seven seats occupy 0 to 7, so CNT (8) equals the number of members before
        /// it and fits as an array length indexed by position.
        /// </summary>
        NONE = 0,    // 不是VIP用户(None Vip)
        ZHUANG = 1,    // VIP荣耀-庄家
        VIP1 = 2,    // VIP荣耀-1级VIP
        VIP2 = 3,    // VIP荣耀-2级VIP
        VIP3 = 4,    // VIP荣耀-3级VIP
        VIP4 = 5,    // VIP荣耀-4级VIP
        VIP5 = 6,    // VIP荣耀-5级VIP
        VIP6 = 7,    // VIP荣耀-6级VIP
        CNT = 8     // VIP类型数量
    };

    public enum EM_VIPPOS_REQTYPE
    {
        /// <summary>
        /// Request codes 0, 1 and 2 for occupying, leaving and swapping a VIP seat.
        /// </summary>
        eVipPos_SitDown = 0,  // 占用VIP位置
        eVipPos_StandUp = 1,  // 站起VIP位置
        eVipPos_Exchange = 2  // 交换VIP位置
    };

    // 请求结果
    public enum EM_VIPPOS_RET
    {
        /// <summary>
        /// Other has no explicit value and follows Zhuang (5), so it is 6; only Success is zero.
        /// </summary>
        Success = 0,  // 操作成功
        MoneyNotEnough = 1,  // 不满足金币要求
        PosAlreadyHas = 2,  // 目标位置已经有人了
        Playing = 3,  // 游戏中禁止操作
        InvalidPos = 4,  // 此VIP位置不能进行交互(全黑的也不能操作(即不满足玩家VIP需求的))
        Zhuang = 5,	//做庄不消耗
        Other
    };

    public enum EM_SITDOWN_RET
    {
        /// <summary>
        /// Every failure reason is non-zero, so a value other than Success means the player did not
        /// sit down.
        /// </summary>
        Success = 0,	// 成功
        InvalidStation = 1,	// 无效座位
        NotInRoom = 2,	// 服务器端未发现玩家该游戏房间内
        IsNotWatcher = 3,	// 玩家已经在游戏中
        NoEmpty = 4,	// 座位已经有玩家了
        Playing = 5,	// 游戏中
        MoneyNotEnough = 6,	// 金钱不足
    };

    // -----------------------------------------------
    // 房间类型
    // -----------------------------------------------
    public enum EM_ROOM_TYPE : int
    {
        /// <summary>
        /// Queue has no explicit value and follows BOX (2), so it is 3.
        /// </summary>
        NORMAL = 0,
        MATCH = 1,
        BOX = 2,    // 抢庄房-箱庄模式
        Queue
    }

    // -----------------------------------------------
    // 房间包括的视图类型(房间类信息中有效)
    // -----------------------------------------------
    public enum EM_ROOM_VIEW : int
    {
        /// <summary>
        /// JUST_ENTER_GAME and WITH_ALONE_UI_INDEXIDEN are aliases of 2 and 1; the number 3 has no
        /// name, and the explicit views continue from 4 to 7.
        /// </summary>
        TableSection = 0,	// 桌子段落视图
        Tables = 1,	// 一桌桌子视图(桌子自定制的一套,标记比赛。。。)
        IntoPlaying = 2,	// 已经进入游戏的...视图(已经选定一桌了,快速开始后直接跳过)
        JUST_ENTER_GAME = IntoPlaying,
        WITH_ALONE_UI_INDEXIDEN = Tables,
        // value not given by the code
        WITH_WATING_UI_INDEXIDEN = 4,
        HUNDRED = 5,
        THOUSAND = 6,
        MATCH = 7,
    }

    public enum EM_STATUS_CHANGE
    {
        /// <summary>
        /// Status changes are numbered 0 to 8 with no gaps.
        /// </summary>
        HOLDER_TO_NORMAL = 0,	// 庄家掉线后站起
        READY_TIMER_START = 1,	// 准备计时开始
        NORMAL_TO_WATCHER = 2,	// 玩家断线
        WATCHER_TO_HOLDER = 3,	// 观察者换庄
        WATCHER_TO_NORMAL = 4,	// 观察者变成普通玩家
        STARTGAME_DISPLAY = 5,	// 比赛是否展示
        STARTGAME_WAIT = 6,	// 进入等待状态
        STARTGAME_POSCHANGED = 7,	// 挂接位置改变了
        STARTGAME_TIMER = 8	// 定时器开始
    }

    public enum EM_SUPPLEMENT
    {
        /// <summary>
        /// DEFAULT (0) is the switch at round start and LOGIN (1) is a player joining mid-match.
        /// </summary>
        DEFAULT = 0,	// 默认切换场次(开局时)
        LOGIN = 1		// 切换场次补进来时(比赛场换场)
    }

    //##########################################################
    // 比赛类型
    //##########################################################
    public enum emMatchType : byte
    {
        /// <summary>
        /// Backed by byte; the real match types are 0 to 2 and VIRTUAL sits apart at 100.
        /// </summary>
        SUPER = 0,	// 大奖赛
        TIME = 1,	// 限时赛
        PERIOD = 2,	// 定期赛
        VIRTUAL = 100	// 虚拟场
    };

    public enum eMatchTopType : ushort
    {
        /// <summary>
        /// Backed by ushort, with the categories numbered 100 to 108 without gaps.
        /// </summary>
        Hot = 100,
        Glory = 101,
        Jetton = 102,
        Score = 103,
        GOLDPoint = 104,
        GOLDIngots = 105,
        VIP = 106,
        CARD = 107,
        RealProduct = 108
    };

    public enum eHotLabel
    {
        /// <summary>
        /// Labels start at 1, so 0 means no label.
        /// </summary>
        NewMatch = 1,
        Hot = 2,
        Soon = 3
    }

    // 基础金币设置类型
    enum emBasemoneySetType
    {
        /// <summary>
        /// Internal enum; the setting types are 0 to 6 in the order written, and the values are
        /// what other code compares against.
        /// </summary>
        eBST_GAME_SET = 0,	//按游戏设置原始值
        eBST_FIX_RATE = 1,	//按固定倍数
        eBST_FIX_VALUE = 2,	//按固定金额
        eBST_USER_RATE = 3,	//按vip倍数
        eBST_USER_VALUE = 4,	//按vip金额
        eBST_LIMIT_MULIT = 5,	//多游戏叠加
        eBST_LIMIT_SINGLE = 6	//单游戏
    };

    enum emSendDataType
    {
        /// <summary>
        /// Three data-send kinds, numbered 0 to 2.
        /// </summary>
        eSDT_CUTUSER_COMIN = 0,
        eSDT_CAN_WATCH = 1,
        eSDT_CANT_WATCH = 2
    }

    //最低房间准入
    enum emCanPlayCheckType
    {
        /// <summary>
        /// eCPCT_NONE (0) means no entry restriction; the four checks take 1 to 4.
        /// </summary>
        eCPCT_NONE = 0,    //无限制
        eCPCT_MINRATE_MINVALUE = 1,    //双低，
        eCPCT_MAXRATE_MAXVALUE = 2,		//双高
        eCPCT_MORETHAN_RATE = 3,     //单高
        eCPCT_MORETHAN_VALUE = 4    //单低
    };
}
namespace Eldeto.gd
{
    // 手机扑克中的一些常用数值定义
    // !! 这些数值，多根据手机扑克中枚举中的顺序来定义

    // 花色

    public enum CardColors
    {
        /// <summary>
        /// ccNull (0) and ccMax (5) bracket the four suits 1 to 4, so a loop from ccShade while
        /// less than ccMax visits each suit once.
        /// </summary>
        ccNull = 0,
        ccShade = 1,
        ccHeart = 2,
        ccClub = 3,
        ccDiamond = 4,
        ccMax = 5
    }

    public enum CardPoints
    {

        /// <summary>
        /// cpMin is an alias of cpA (1) and cpMax (16) is one past cpJb (15), so points run from
        /// cpMin to cpMax - 1, fifteen values in all.
        /// </summary>
        cpNull = 0,
        cpA = 1,
        cp2 = 2,
        cp3 = 3,
        cp4 = 4,
        cp5 = 5,
        cp6 = 6,
        cp7 = 7,
        cp8 = 8,
        cp9 = 9,
        cp10 = 10,
        cpJ = 11,
        cpQ = 12,
        cpK = 13,
        cpJa = 14,  // 14
        cpJb = 15,	// 15
        cpMin = cpA,
        cpMax = 16
    }

    public static class TimerIds
    {

        // 计时器
        const ushort nTimerWait = 0;
        const ushort nTimerWaitReady = 1;
        const ushort nTimerJinGong = 2;
        const ushort nTimerKangGong = 3;
        const ushort nTimerDealCards = 4;
        const ushort nTimerDealCards2 = 5;
        const ushort nTimerPlayCard = 6;
        const ushort nTimerTrustPlay = 7;    // 请求托管
        const ushort nTimerNextRound = 8;    // 服务器闹钟-下一局
    }

    // 牌型
    public enum eCardType
    {
        /// <summary>
        /// Numbering starts at NULL = 1, and 7 and 10 are not assigned to any type.
        /// </summary>
        NULL = 1,
        PASS = 2,    // 过牌

        // 前5种必须符合顺序,类型大小靠数值比较
        SINGLE = 3,    // 单张
        DOUBLE = 4,    // 对子
        THREE = 5,    // 三条
        THREE_TWO = 6,    // 三带二
        LIANDUI = 8,    // 三连对

        PLANE = 9,    // 飞机
        /// <summary>
        /// The bomb types ascend from BOOM (11) through BombGod (19), so a numeric comparison
        /// orders them as listed.
        /// </summary>
        BOOM = 11,   // 炸弹
        BOOM5 = 12,   // 五炸

        BOOMSameColor = 13,   // 四炸（同花）
        BOOM6 = 14,   // 六炸      
        BOOM7 = 15,   // 七炸      
        BOOM8 = 16,   // 八炸
        BOOM9 = 17,   // 九炸
        BOOM10 = 18,   // 十炸

        BombGod = 19,  // 无双炸弹

        /// <summary>
        /// SHUNZI is 34, apart from the other types, so it sorts above every bomb in a plain
        /// numeric comparison.
        /// </summary>
        SHUNZI = 34    // 顺子
    };

    /// <summary>
    /// Game's Notify Stage</summary>
    public enum TributeState
    {
        //Stage
        tsNone = 0,
        /// <summary>
        /// With tsNone fixed at 0, the stages take 1, 2 and 3 in the order written.
        /// </summary>
        tsTribute,
        tsReturn,
        tsAntiTribute,
    }
    public enum OverAType
    {
        /// <summary>
        /// Three outcomes numbered 0 to 2, with eOAT_NONE as the zero value.
        /// </summary>
        eOAT_NONE = 0,
        eOAT_EQUAL = 1,
        eOAT_GREAT = 2
    }
    public enum PlayFailResult : byte
    {
        /// <summary>
        /// Backed by byte; the reasons number 0 to 4 and CNT (5) counts them.
        /// </summary>
        NotInHand,
        NotBigger,
        NotPlayState,
        NotYourTurn,
        CardInValid,
        CNT
    }

    /// <summary>
    /// 决定下一步应该干什么，如出牌、交贡、还贡
    /// </summary>
    public enum NextDo { ndPlay, ndTribute, ndAntiTribute }

    public enum EndReason
    {
        /// <summary>
        /// Zero is an ordinary win; giving up, leaving and a bomb win take 1 to 3.
        /// </summary>
        erNormal = 0,	// 普通出牌获胜
        erReport = 1,   // 用户认输
        erRunAway = 2,   // 用户跑路
        erSuper = 3    //  用户通过炸弹获胜
    };
}
namespace Eldeto.Common
{
    // =========================================================

    public enum EM_RESULT
    {
        /// <summary>
        /// No explicit values, so SUCCESS is 0, FAIL 1 and OUTDATE 2.
        /// </summary>
        SUCCESS,
        FAIL,
        OUTDATE
    }
    /// <summary>
    /// xml配置文件类型
    /// </summary>
    public enum SvrXmlConfigType
    {
        /// <summary>
        /// Starts at 1, so a default of 0 is not a config type.
        /// </summary>
        Common = 1,
        Game = 2,
        CardProduct = 3
    }

    /// <summary>
    /// 接口：一个类型需要实现这个接口，返回一个类似CSV格式的字符串
    /// ---------------------------------------------------------------
    /// 后台会同时记录下文件的表头，在表头中标明每列的意义
    /// </summary>
    public interface IBuryingPointResult
    {
        // 所返回的字符串字符数过大会导致提交失败(已知参考大小2048)，所以建议每条记录少于1000字符
        string GetBuryingPointResult();

        string GetBuryingPointInfo();
    }

    /// <summary>
    /// 利于对内存空间的监控,就地实现.需要统计的结构体实现这个接口
    /// </summary>
    public interface ISelfSize
    {
        int GetSize();
    }

    public enum MsgPacketSource
    {
        /// <summary>
        /// RECEIVED is 0 and the rest follow as 1, 2 and 3.
        /// </summary>
        RECEIVED = 0,
        SPLIT,
        MERGED,
        UNKNOWN
    };

    /// <summary>
    /// 大厅派发给各UI模块的消息包
    /// </summary>
    /// <returns></returns>
    public delegate bool UiMsgHandler(MsgItem item);

    /// <summary>
    /// 标志位，描述Message Packet是否是最终会话连接包中的一段
    /// </summary>
    public enum eFLAG
    {
        /// <summary>
        /// Head, Body and Tail are single bits 2, 4 and 8, with bit 1 unused; Head | Body | Tail is
        /// 14.
        /// </summary>
        Head = 0x02,
        Body = 0x04,
        Tail = 0x08
    }

    public enum SocketConnPhase
    {
        /// <summary>
        /// Only CREATE is explicit, so READY is 1, CONNECT 2 and OK 3, and the three IP list steps
        /// take 4, 5 and 6.
        /// </summary>
        CREATE = 0,
        READY,			// 套接字完成创建,对象构建环节,等待主逻辑
        CONNECT,        // 连接服务器中(主逻辑调用发起连接,尝试次数后面判断是否失败)
        OK,				// 已经连接成功

        // 排队执行获得IP列表
        IP_LIST_TODO,  // 获取IP列表中,子步骤1
        IP_LIST_DOING,  // 获取IP列表中,子步骤1
        IP_LIST_DONE   // 获取IP列表中,子步骤2

    }
    public enum SocketState
    {
        /// <summary>
        /// Implicitly 0 to 3 in declaration order, CLOSED first.
        /// </summary>
        CLOSED = 0,
        INITED,
        CREATED,
        CONNECTED
    }

    /// <summary>
    /// 消息包处理回调定义：来源于原有TcpSocket2的回调接口
    /// </summary>
    /// <returns></returns>
    public delegate bool MsgHandler(byte idMain, byte idSub, object obj);
    /// <summary>
    /// 手动处理名字不对应的消息包
    /// </summary>
    /// <param name="data"></param>
    /// <param name="len"></param>
    /// <param name="offset"></param>
    /// <param name="cids"></param>
    /// <returns></returns>
    public delegate bool MsgHandlerUnknown(byte[] data, int len, int offset = 0, Pub.CMsgIds cids = null);

    public enum EMoneyType
    {
        /// <summary>
        /// EMoneyNone has no explicit value and follows EMoneyGoldCoin (3), so it is 4, one past
        /// the last real currency.
        /// </summary>
        EMoneyScore = 0,	//积分
        EMoneySilver = 1,	//银币
        EMoneyCoin = 2,	//筹码
        EMoneyGoldCoin = 3,	//金币
        EMoneyNone
    }

    /// <summary>
    /// 
    /// </summary>
    public enum ENUM_CONN_STATE
    {
        /// <summary>
        /// DOING is 0, so a zero-initialised state reads as a connection in progress.
        /// </summary>
        DOING = 0,	// 正在连接 hello/login
        OK = 1,	// 连接成功
        FAIL = 2,	// 连接失败
    }

    /// <summary>
    /// { LoginService ==== eLogin : eLoginName }
    /// ---------------------
    /// ----------静态数据
    /// </summary>
    public enum EM_LoginAccountType
    {
        /// <summary>
        /// Name is 0 and therefore the default; Id is 1.
        /// </summary>
        Name = 0,	// 默认的,NodID数据中固定存储             	
        Id = 1	// NodID
    };

    /// <summary>
    /// { LoginService ==== eLogin : eLoginName }
    /// ---------------------
    /// ----------这些都是类似的
    /// </summary>
    public enum EM_LoginType3rd : byte
    {
        /// <summary>
        /// Backed by byte, so every login type must stay at or below 255; the own-account types are
        /// 0 and 1 and third-party types start at 101.
        /// </summary>
        ByUserName = 0,
        ByUserId = 1,		// 这里编号是与旧值一致
        By360 = 101,
        By91 = 102,
        ByXiaomi = 103,
        BySina = 104,
        ByTencent = 105,
        ByBaidu = 106,
        By91New = 107,
        ByOppo = 108,
        ByJiFeng = 109,	// 积蜂
        ByWanDouJia = 110,
        ByHuaWei = 111,	//华为
        ByAnZhi = 112,
        ByMuMaYi = 113,	// 木蚂蚁
        ByYDJD = 114,
        ByBaiduYDYX = 115,
        ByQiFan = 116,
        ByWoNiu = 117,	// 沃牛
        By360V1_1_4 = 118,
        ByBaiduV3 = 119,
        ByNduo = 120,
        ByAiYouXi = 121,	// 爱游戏
        ByZhuoYi = 122,	// 卓易
        ByYingYongHui = 123,	// 应用惠
        ByLenovo = 124,
        ByHaima = 125,
        ByVivo = 126,

        ByWeChat = 200,
        ByYDT = 201,
        By360Web = 202,
        /// <summary>
        /// These aliases share the values of members declared above, so comparing with either name
        /// gives the same result.
        /// </summary>
        EM_LoginType3rd_YiDianTong = ByYDT,
        LOGIN_HUAWEI = ByHuaWei,
        LOGIN_OPPO = ByOppo,
        LOGIN_VIVO = ByVivo,
        LOGIN_WECHAT = ByWeChat,
        LOGIN_XIAOMI = ByXiaomi,
        // value not given by the code
        goodLuckDy = 203,
        goodLuckYy = 204,
        meitu = 205,
        mumuDy = 206,
        wangYi = 207,
    };

    public enum EM_LoginWithCodeType
    {
        /// <summary>
        /// WithoutCode is 0, so the default value means no code is sent.
        /// </summary>
        WithoutCode = 0,
        MobileCode = 1,
        BindCode = 2,
    }

    /// <summary>
    /// 手机运营商类型
    /// </summary>
    public enum EM_MobileOperator
    {
        /// <summary>
        /// Unknow is 0 and the three operators take 1 to 3.
        /// </summary>
        Unknow = 0,			// 网络不存在该类型（WIFI不属于网络，不存在类型）
        ChinaMobile = 1,			// 中国移动
        ChinaUnion = 2,			// 中国联通
        ChinaTelcon = 3,			// 中国电信
    };
    /// <summary>
    /// 网络模式
    /// </summary>
    public enum EM_NET_TYPE
    {
        /// <summary>
        /// NONE is 0 for no connection; the link types take 1 to 4.
        /// </summary>
        NONE = 0,	// 没有网络连接
        WIFI = 1,	// wifi
        DT2G = 2,	// 数据网络 - 2G
        DT3G = 3,	// 数据网络 - 3G
        DT4G = 4,	// 数据网络 - 4G (现在还没有)
    }

    public enum ENUM_SHOP_TYPE
    {
        /// <summary>
        /// Shop categories numbered 0 to 3.
        /// </summary>
        PROP = 0,
        JETTON = 1,
        VIP = 2,
        GOLDPOINT = 3
    }

    /// <summary>
    /// 
    /// </summary>
    public enum EM_RoomType
    {
        /// <summary>
        /// Score is 0 and the next three follow as 1, 2 and 3; the EM_RoomType_ names are aliases
        /// of those.
        /// </summary>
        Score = 0, // 积分房
        Gold, // 金币房
        Match, // 比赛房
        Other, // 大厅房(测试使用)
        EM_RoomType_Money = Gold,
        EM_RoomType_Score = Score,
        EM_RoomType_TMatch = Match,
    }

    public enum ENUM_ACTION
    {
        /// <summary>
        /// Action kinds 0 to 5.
        /// </summary>
        HANDS = 0, //握手
        EGG = 1, //鸡蛋
        LANDMINE = 2, //地雷
        BEER = 3, //啤酒
        FLOWER = 4, //花
        KISS = 5, //亲吻
    }; //动作类型

    public enum PropTypeId
    {
        /// <summary>
        /// Identifiers are sparse, grouped in blocks (1 to 9, 300s, 500s, 700s), so a new prop
        /// takes an unused number in its block rather than the next integer.
        /// </summary>
        PROP_ID_NONE = 0,
        PROP_ID_VIPCARD = 1,   // 1. 体验卡
        PROP_ID_DOUBLE_SCORE = 2,   // 2. 双倍积分卡
        PROP_ID_LITTLE_SPEAKER = 3,
        PROP_ID_PROTECT_BODY = 4,
        PROP_ID_REDBAG = 5, //5. 红包
        PROP_ID_EGG = 6,  // 6. 臭鸡蛋
        PROP_ID_BLOCK = 7,  // 7. 防踢卡
        PROP_ID_ROSE = 8,  // 8. 送花
        PROP_ID_RECEIVED_ROSE = 9,  // 9. 收花

        PROP_ID_BEANS = 88,

        PROP_ID_CHAT_BAN = 300,  // 300. 禁言
        PROP_ID_CHAT_BAN_LIFT = 301,  // 301. 解禁

        PROP_ID_EXPERT = 500,  // 500. （不用了）积分房免费使用 

        PROP_ID_BULL_MAN = 505,   // 505. 牛人

        PROP_ID_MAHJONG_KING = 510,   // 510. 斗地主高手 
        PROP_ID_MAHJONG_HOLY = 515,   // 515. 斗地主大师 
        PROP_ID_MAHJONG_GOD = 520,   // 520. 斗地主神仙 



        PROP_ID_CARD_RECORD = 533,  // 533. 记牌器

        PROP_ID_IPHONE_RAFFLE_TICKET = 547,
        PROP_ID_XX_RAFFLE_TICKET = 548,

        PROP_ID_ANTIKICK_CARD = 550,
        PROP_ID_REDPACK_CREDENTIAL = 551,   // 551 红包凭证

        PROP_ID_DROPED_COIN = 553,	// 553. 乱丢（滚动）的一个金币，催粮UI使用，由服务器主动撒播
        PROP_ID_SUIT_CHUNLI = 554,	// 554. 春黎
        PROP_ID_SUIT_GODOFWEALTH = 555,	// 555. 财神爷
        PROP_ID_SUIT_BIGWHITE = 556,	// 556. 大白
        PROP_ID_SUIT_GODDESSOFWEALTH = 557, // 557. 财神娘娘
        PROP_ID_SUIT_DORAEMON = 558, // 558. 哆啦A梦（Doraemon）
        PROP_ID_SUIT_MOKEYKING = 559, // 559. 齐天大圣（Monkey King）

        PROP_ID_XX_EXCHANGE_TICKET = 562,

        /* 以下的是牌友-VIP玩家带标志 */
        PROP_ID_COMMON_AVATAR_FRAME = 700,// 普通头像框
        PROP_VIP_1_AVATAR_FRAME = 701,// Vip头像框
        PROP_VIP_2_AVATAR_FRAME = 702,// Vip头像框
        PROP_VIP_3_AVATAR_FRAME = 703,// Vip头像框
        PROP_VIP_4_AVATAR_FRAME = 704,// Vip头像框
        PROP_VIP_5_AVATAR_FRAME = 705,// Vip头像框
        PROP_VIP_6_AVATAR_FRAME = 706,// Vip头像框
        PROP_VIP_7_AVATAR_FRAME = 707,// Vip头像框
        PROP_VIP_10_AVATAR_FRAME = 710,// Vip头像框
        /// <summary>
        /// None is a second name for PROP_ID_NONE, 0.
        /// </summary>
        None = PROP_ID_NONE,
        // value not given by the code
        PROP_GONGZI = 711,
        PROP_SUIPIAN = 712,
    };

    /// <summary>
    /// 消息推送(业务)类型-标记位
    /// </summary>
    [Flags]
    public enum PushMessageType
    {
        /// <summary>
        /// Each type is one bit, so several can arrive together, e.g. VIPUp | NewMail is 5.
        /// </summary>
        VIPUp = 1,		//1	玩家升级为VIP 
        NewProp = 2,		//2	玩家获得新道具 
        NewMail = 4,	//4	玩家收到新邮件
    };

    /// <summary>
    ///
    /// </summary>
    public enum ENUM_PROPS_ID
    {
        /// <summary>
        /// Only NONE and FACE_PACKAGE are explicit; every later member is one more than the
        /// previous, so inserting or removing one shifts every value after it.
        /// </summary>
        NONE = 0,	// 已经被定义使用

        FACE_PACKAGE = 1, // 虽然命名为表情包的ItId,实际效果是服务器端免费赠送VIP1,VIP2，GM定制款
        BLINK_CARD,					// 记牌器
        RESET_LOSTSCORE_0,			// 清除负分
        KICK_OTHER,					// 踢人卡
        FACK_PACKAGE_7DAY,			//（定制7天免费使用白天常用表情）
        BUGLE,							// 大喇叭
        BLOOD_PACK_BASE,				// 基础记牌器
        BLOOD_PACK_NORMAL,				// 普通记牌器
        BLOOD_PACK_ADVANCED,			// 高级记牌器
        BLOOD_PACK_ZIPPED,				// 完美记牌器

        //【门票类型-报名方式-分界线】
        TICKET_WEEK_STAR,				// 周赛之星比赛门票
        TICKET_GUANDAN_KING,			// 斗地主赛事之王比赛门票
        TICKET_MATCH_BASE,				// 门票通用ID关联： 8个门票
        TICKET_MATCH_FINALS,			// 门票通用ID关联：
        TICKET_HONOR_1000,				// 门票通用ID关联：
        TICKET_CALL_CHARGES,			// 门票通用ID关联：话费门票
        TICKET_KING_OF_GAMBLER,			// 门票通用ID关联：

        /// <summary>
        /// Counting on from FACE_PACKAGE = 1 puts TICKET_KING_OF_GAMBLER at 17, so PROP_ID_18 is 18
        /// and each PROP_ID_n name matches its value up to PROP_ID_36.
        /// </summary>
        PROP_ID_18,
        PROP_ID_19,

        PROP_ID_20,
        PROP_ID_21,
        PROP_ID_22,
        PROP_ID_23,
        PROP_ID_24,
        PROP_ID_25,
        PROP_ID_26,
        PROP_ID_27,
        PROP_ID_28,
        PROP_ID_29,
        PROP_ID_30,

        PROP_ID_31,	// 宝箱-高级 -
        PROP_ID_32,	// 宝箱-高级 - 
        PROP_ID_33,	// 宝箱-高级 - 
        PROP_ID_34,	// 宝箱-高级 - 

        PROP_ID_35, // 【绿壳和蓝壳】
        PROP_ID_36, // 【锈壳和青银壳】

        /// <summary>
        /// CNT follows PROP_ID_36, so it is 37, one past the last identifier.
        /// </summary>
        CNT	// 道具种类(实际-已使用的)
    };

    /// <summary>
    /// 服务器环境变量更新标志位
    /// </summary>
    static class GS_NODE_FLAGEX
    {
        // 本机监控
        public const uint LOCAL = 0x0001;	// ■■ 本机监控(1)
        /// <summary>
        /// Each constant is a distinct single bit of a uint, so flags combine with | and are tested
        /// with &amp;, e.g. LOCAL | VISITOR is 0x0009.
        /// </summary>
        public const uint JY30 = 0x0002;	// ■■ 解禁30

        // 不扣房间服务费
        public const uint NODRAWROUNDFEE = 0x0004;	// ■ 一般房间不收服务费(1-100之外-一般房间:赋值)

        // 作业类
        public const uint NODRAWGAMETIME = 0x0040;	// ■ 检测服务器终端在线时间超过10min
        public const uint QUESTION = 0x0080;  // ■ 是新手向导

        /// <summary>
        /// VISITOR is declared after 0x0040 and 0x0080 but holds 0x0008, so declaration order is
        /// not bit order.
        /// </summary>
        public const uint VISITOR = 0x0008;	// ■ 游客账号(移动)

        // NODE节点支持查询的信息,服务器端有功能再慢慢开放
        public const uint NETSPEED = 0x0010;
        public const uint REFUSEINVITE = 0x0020;  // ■ 服务端要求更新NODE的"禁止系统邀请游戏"标志

        public const uint KEYWORD = 0x0100;  // ■ 关键字

        public const uint GAME_CONFIG = 0x0200;
        public const uint LOG_SPEAKER = 0x0400;  // ■ 聊天记录

        public const uint DATA_ANALYSE = 0x0800;	// ■ 玩家分流分析占位标集合

        public const uint PROCESSANALYSE = 0x1000;  // ■ 服务器进程分析数据

        // NODE节点包含的扩展标志
        public const uint WIRELESS_GAME = 0x2000;

        public const uint SIMULATE_TAX = 0x4000;	// ■ 客户端根据此标志判断手机扑克游戏ID是否需要启用税收系统

        public const uint DONT_SHOW_RES = 0x8000;  // ■ 开局丰富服务端返回管理员操作的结果，比如杀局、送分、送炮

        /// <summary>
        /// From here the bits are written in decimal: 65536 is 0x10000 (bit 16), 131072 is bit 17,
        /// 262144 bit 18, and so on.
        /// </summary>
        public const uint TABLE_SET_GAME = 65536;	// ■ 开关
        public const uint AUTOREADY_BYTIME = 131072;	// ■ 服务器端定时准备功能:原本用于比赛场

        public const uint BASE_SERVICE_FEE = 262144; // ■ 基础服务费 

        public const uint CG_SVRFEE_IN_UPDATE = 524288;	// ■ 是否能改服务费配置 

        public const uint HALL_SIGNUP_MATCH = 1048576;	// ■ 报名费用比赛
        public const uint CXDJS = 2097152;	// ■ 搓洗倒计时 

        public const uint CUSTOMER_CONFIG = 4194304;	// ■ 自定义重载

        public const uint TAXTOFEE_GAME = 8388608;	// ■ 是否是银子税转成服务费的游戏

        public const uint SUBSCRIBESEAT_GAME = 16777216;	// ■ 是否是支持候补方式入桌的游戏
        /// <summary>
        /// COMMON_MATCH is 1 &lt;&lt; 26, while SUBSCRIBESEAT_GAME above is 1 &lt;&lt; 24; bit 25
        /// has no constant here.
        /// </summary>
        public const uint COMMON_MATCH = 67108864;	// ■ 这个游戏是否支持普通比赛

        public const uint PRIVATE_ROOM = 134217728;	// ■ 是否是房卡类型的密码房间标记
        public const uint BAIREN_NIUNIU = 268435456;	// ■ 百人牛标记
        public const uint MOBILE_QUENE = 536870912;	// ■ 移动端排队机制的标记
    };

    /// <summary>
    /// 
    /// </summary>
    public enum ENUM_TASK_SHOWTYPE
    {
        /// <summary>
        /// Values are explicit and sparse; the numbers in the trailing comments count from 1 and
        /// are not the member values.
        /// </summary>
        NORMAL = 0,							// 1. 普通任务

        CHARGE = 1,							// 2. 充值任务
        BIND_PHONE = 2,							// 3. 绑定手机
        BIND_ACCOUNT = 3,							// 4. 关联账户
        SET_PASSWORD = 4,							// 5. 设置密码
        SET_NICKNAME = 5,							// 6. 设置昵称
        CHARGE_FIRST = 6,							// 7. 首次充值

        NEWBIE_GUIDE = 7,							// 8. 新手引导

        CHARGE_TASK = 8,							// 9. 充值任务(带看号)
        TREASURE_CHEST = 10,						// 10. 大宝箱

        DAILY_TASK_1 = 21,							// 21. 每日任务
        /// <summary>
        /// DAILY_TASK_2 to DAILY_TASK_4 have no explicit value and follow DAILY_TASK_1 (21), so
        /// they are 22, 23 and 24.
        /// </summary>
        DAILY_TASK_2,								// 22.
        DAILY_TASK_3,								// 23.
        DAILY_TASK_4,								// 24.

        WECHAT_SHAREFRIEND = 25,							// 25.微信分享给好友
        WECHAT_FRIENDCIRCLE = 26,						// 26.分享到微信朋友圈

        QQ_SHAREFRIEND = 27,							// 27.分享给QQ好友
        QQ_ZONE = 28,							// 28.QQ空间

        IOS_COMMENT = 29,							// 29.苹果评论

        /// <summary>
        /// Each box block is BX_NNRULE_BEGIN plus the EM_NNRuleID rule times BX_NNRULE_MULTI plus
        /// the level from 0 to 3, e.g. QiangZhuang (1) at MASTER (3) gives 100 + 10 + 3 = 113.
        /// </summary>
        BX_TongBi_NOVICE = 100,							//【箱-通比-初级场】- 投注1000
        BX_TongBi_NORMAL = 101,							//【箱-通比-中级场】- 投注2000
        BX_TongBi_ADVANCED = 102,							//【箱-通比-高级场】- 投注3000
        BX_TongBi_MASTER = 103,							//【箱-通比-大师场】- 投注4000

        BX_QiangZhuang_NOVICE = 110,						//【箱-抢庄-初级场】
        BX_QiangZhuang_NORMAL = 111,						//【箱-抢庄-中级场】
        BX_QiangZhuang_ADVANCED = 112,						//【箱-抢庄-高级场】
        BX_QiangZhuang_MASTER = 113,						//【箱-抢庄-大师场】

        BX_HuanYiZhang_NOVICE = 120,						//【箱-换一张-初级场】
        BX_HuanYiZhang_NORMAL = 121,						//【箱-换一张-中级场】
        BX_HuanYiZhang_ADVANCED = 122,						//【箱-换一张-高级场】
        BX_HuanYiZhang_MASTER = 123,						//【箱-换一张-大师场】

        BX_FengKuangJiaZhu_NOVICE = 130,						//【箱-疯狂加注-初级场】
        BX_FengKuangJiaZhu_NORMAL = 131,						//【箱-疯狂加注-中级场】
        BX_FengKuangJiaZhu_ADVANCED = 132,						//【箱-疯狂加注-高级场】
        BX_FengKuangJiaZhu_MASTER = 133,						//【箱-疯狂加注-大师场】

        /// <summary>
        /// The new blocks use the same layout from BX_NEW_NNRULE_BEGIN, 140: HuanYiZhang (2) at
        /// NORMAL (1) gives 140 + 20 + 1 = 161.
        /// </summary>
        BX_NEW_TongBi_NOVICE = 140,						//【新箱-通比-初级场】- 投注1000
        BX_NEW_TongBi_NORMAL = 141,						//【新箱-通比-中级场】- 投注2000
        BX_NEW_TongBi_ADVANCED = 142,						//【新箱-通比-高级场】- 投注3000
        BX_NEW_TongBi_MASTER = 143,						//【新箱-通比-大师场】- 投注4000
        BX_NEW_QiangZhuang_NOVICE = 150,						//【新箱-抢庄-初级场】
        BX_NEW_QiangZhuang_NORMAL = 151,						//【新箱-抢庄-中级场】
        BX_NEW_QiangZhuang_ADVANCED = 152,						//【新箱-抢庄-高级场】
        BX_NEW_QiangZhuang_MASTER = 153,						//【新箱-抢庄-大师场】
        BX_NEW_HuanYiZhang_NOVICE = 160,						//【新箱-换一张-初级场】
        BX_NEW_HuanYiZhang_NORMAL = 161,						//【新箱-换一张-中级场】
        BX_NEW_HuanYiZhang_ADVANCED = 162,						//【新箱-换一张-高级场】
        BX_NEW_HuanYiZhang_MASTER = 163,						//【新箱-换一张-大师场】
        BX_NEW_FengKuangJiaZhu_NOVICE = 170,						//【新箱-疯狂加注-初级场】
        BX_NEW_FengKuangJiaZhu_NORMAL = 171,						//【新箱-疯狂加注-中级场】
        BX_NEW_FengKuangJiaZhu_ADVANCED = 172,						//【新箱-疯狂加注-高级场】
        BX_NEW_FengKuangJiaZhu_MASTER = 173,						//【新箱-疯狂加注-大师场】
        /// <summary>
        /// DuoBeiQiangZhuang is rule 5, so its block starts at 140 + 5 * 10 = 190.
        /// </summary>
        BX_NEW_DuoBeiQiangZhuang_NOVICE = 190,						//【新箱-多倍抢庄-初级场】
        BX_NEW_DuoBeiQiangZhuang_NORMAL = 191,                      //【新箱-多倍抢庄-中级场】
        BX_NEW_DuoBeiQiangZhuang_ADVANCED = 192,                      //【新箱-多倍抢庄-高级场】
        BX_NEW_DuoBeiQiangZhuang_MASTER = 193,                       //【新箱-多倍抢庄-大师场】

        DAILY_TASK_GOLD = 252,							//【领取金豆】的每日任务
        NEWBIE_7DAYS = 253,							//【新手7日】的7天连续任务
        CHECK_IN = 254,							//【签到】的每日签到任务
        RECOVER = 255,

        // 扩展的几个常量
        BX_NNRULE_BEGIN = BX_TongBi_NOVICE,
        /// <summary>
        /// BX_NNRULE_MULTI is a step size, not a task; its value 10 is also the value of
        /// TREASURE_CHEST, so the two compare equal.
        /// </summary>
        BX_NNRULE_MULTI = 10,
        BX_NEW_NNRULE_BEGIN = BX_NEW_TongBi_NOVICE
    }

    /// <summary>
    /// 
    /// </summary>
    public enum ENUM_VERSION_CONFIG
    {
        /// <summary>
        /// Implicitly 0, 1 and 2.
        /// </summary>
        PROP = 0,
        VIP,
        SHOP
    }

    public enum EM_JsonMsgType
    {
        /// <summary>
        /// Response codes are sparse, with 8, 9, 11 to 14 and 24 unassigned.
        /// </summary>
        None = 0,
        MatchAwardInfo = 1,
        MatchSimpleInfo = 2,
        MatchDes = 3,
        BindWechatResp = 4,
        WechatBindCodeResp = 5,
        GetMailListResp = 6,
        GetMailRewardResp = 7,
        Share = 10,
        GetSignListResp = 15,
        SignInResp = 16,
        GetCouponExchangeListResp = 17,
        GetExchangeProductStockResp = 18,
        GetExchangeRecordResp = 19,
        GetExchangeProductResultResp = 20,
        GetVipListResp = 21,
        GetAvatarFrameResp = 22,
        PushMessageResp = 23,
        GetSuccourResp = 25,
        RandomMatchRoomListExResp = 26,
        ReNameResp = 27,
        CanModifyNameResp = 28,
        RealNameResp = 29,
        LoginUserInfoExResp = 30,
        GS_UserInfoExResp = 31,
        GS_UserInfoExListResp = 32,
        RedPacketListResp = 33,
        GetRedPacketRewardResp = 34,
        GetRankingList = 35,
    }

    public enum EM_JsonReqMsgType
    {
        /// <summary>
        /// Request and response numbers only sometimes match: GetSuccour and ReName to RealName
        /// share 25 and 27 to 29, but SignInReq is 13 and SignInResp 16, so the response type
        /// cannot be derived from the request value.
        /// </summary>
        None = 0,
        Share = 1,
        Feedback = 2,
        BindWechat = 3,
        WechatBindCode = 4,
        GetMailListReq = 5,
        GetMailRewardReq = 6,
        GetSignListReq = 12,
        SignInReq = 13,
        GetCouponExchangeListReq = 14,
        GetExchangeItemStockReq = 15,
        GetExchangeRecordReq = 16,
        CouponExchangeProductReq = 17,
        GetVipListReq = 18,
        GetAvatarFrameReq = 19,
        GetSuccourReq = 25,
        SendVersionInfoReq = 26,
        SendReNameReq = 27,
        CanModifyNameReq = 28,
        RealNameReq = 29,
        GetRedPacketRewardReq = 30,
        RankingList = 31,
    }

    public enum EM_MAIN_TYPE : byte
    {
        /// <summary>
        /// Backed by byte; the main types are 1 to 13 plus 30 and 31.
        /// </summary>
        GAME = 1,
        PROXY = 2,
        MATCH = 3,
        WEBSERVICE = 4,
        PRISE = 5,
        PROP = 6,
        TASK = 7,
        USERDATA = 8,
        MESSAGE = 9,
        SHOP = 10,
        RANK = 11,
        MAIL = 12,
        PERIPHERAL = 13,
        TALLY = 30,
        MAIN_TYPE_ALIPAY = 31, // value not given by the code
    }

    public enum EM_MAIN_TYPE_WEBSERVICE : byte
    {
        /// <summary>
        /// These are bounds rather than single codes: a value such as 30 falls between CHARGE_START
        /// and CHARGE_END, and 51 to 100 lie between the GMTOOL bounds.
        /// </summary>
        CHARGE_START = 1,
        CHARGE_END = 50,
        GMTOOL_START = 51,
        GMTOOL_END = 100,
    }

    public enum EM_MONEY_POOL
    {
        RewardPool = 1,
        LotteryPool = 2,
    }

    public enum EM_MONEY_TYPE
    {
        /// <summary>
        /// JETTON, SILVER, GOLDMONEY and SCORE are 100 plus the same-named eGameUnitType values (1
        /// to 4); the later members do not keep that offset, e.g. GOLDPOINT is 106 here but 10
        /// there.
        /// </summary>
        BEGIN = 100,
        JETTON = 101,
        SILVER = 102,
        GOLDMONEY = 103,
        SCORE = 104,
        HONOUR = 105,
        GOLDPOINT = 106,
        DASHIFENG = 107,
        GOLDINGOT = 108,
        VIP = 110,
        PROP = 111,
        MATCHTICKET = 130,
        CARD = 140,
        RANDOM = 200,
        ANTETYPE = 300,
        LUCKY_BAG = 400,
        /// <summary>
        /// END, 1099, bounds the range that starts at BEGIN, 100, with the named types in between.
        /// </summary>
        END = 1099,
    }

    public enum EM_MailItemType
    {
        AttachMail = 0,
        NoticeMail = 1,
    }

    public enum EM_PROP_EFFECT_ID
    {
        /// <summary>
        /// The first four effects match the ENUM_PROPS_ID numbers 1 to 4, but BUGLE is 5 here and 6
        /// there, so the two enums cannot be cast into each other.
        /// </summary>
        FACE_PACKAGE = 1,
        BLINK_CARD = 2,
        RESET_LOSTSCORE_0 = 3,
        KICK_OTHER = 4,
        BUGLE = 5,
        BLOOD_PACK = 6,
        HONOR = 7,
        INTERACTIVE = 8,
        PHONE_FEE = 9,
        PHYSICAL_GOODS = 10,
        EMPTY_DIAMONDS_TICKES = 11,
        TEST = 12,
        CHECK_IN = 13,
        EXCHANGE_ONE_CARD = 14,
    }

    public enum EM_PlayerStatus
    {
        /// <summary>
        /// Normal is 0; occupying and watching take 1 and 2.
        /// </summary>
        Normal = 0,
        Occupying = 1,
        Watching = 2,
    }

    public enum EM_REWARD_REQ_TYPE
    {
        /// <summary>
        /// Query is 0 and GiveUp 1.
        /// </summary>
        Query = 0,
        GiveUp = 1,
    }

    public enum EM_RedPacketType
    {
        RechargeBigUser = 2,
        _REDPACKET_MATCH = 3, // value not given by the code
    }

    public enum EM_RewardType
    {
        /// <summary>
        /// Members are declared out of numeric order (Coupon 2 follows HaveDayType 6), and
        /// EM_RewardType_None and RewardIconGold are aliases of 0 and 1.
        /// </summary>
        CommonType = 0,
        Gold = 1,
        PropType = 3,
        HaveDayType = 6,
        Coupon = 2,
        TimeType = 4,
        EM_RewardType_None = CommonType,
        RewardIconGold = Gold,
        // value not given by the code
        Diamond = 7,
        /// <summary>
        /// DiamondType is a second name for Diamond, 7.
        /// </summary>
        DiamondType = Diamond,
        Exp = 8,
        VIP = 9,
        ROOM_CARD = 10,
        CARD_MATCH_TICKET = 11,
        REWARD_TABLE = 12,
        REWARD_TASK_SCORE_POINT = 13,
        祝福值 = 14,
        PointCardType = 15,
        RewardIdPack = 16,
        EM_RewardType_HeadBorder = 17,
    }

    public enum EM_RoomKind
    {
        /// <summary>
        /// NONE is -100, far below the tier values 5 to 30 and never equal to any of them.
        /// </summary>
        NONE = -100,
        Rookie = 5,
        Elementary = 10,
        Intermediate = 20,
        Advanced = 30,
    }

    public enum EM_SHOW_TYPE
    {
        MESSAGEBOX = 0,
        HORSE = 1,
    }

    public enum EM_SOURCE_TYPE
    {
        LOGIN_REQ = 0,
        SERVER_PUSH = 1,
    }

    public enum EM_SuccourResp
    {
        /// <summary>
        /// Success is 0 and every failure is negative, so a value below zero means the request
        /// failed; Other, -100, covers reasons not listed.
        /// </summary>
        Success = 0,
        InGame = -1,
        NotBindWechat = -2,
        GoldEnough = -3,
        CreateLogFail = -4,
        UpdateGold = -5,
        TimesOver = -6,
        Other = -100,
    }

    public enum EM_TASK_AREATYPE
    {
        /// <summary>
        /// Task area types 0 to 8 without gaps.
        /// </summary>
        NORMAL = 0,
        ACHIEVEMENT = 1,
        REWARD = 2,
        ACTIVITY = 3,
        UPGRADE = 4,
        LIMITENUM = 5,
        CHECKONCE = 6,
        REPEAT = 7,
        REPEATEX = 8,
    }

    public enum EM_TRIGGER
    {
        NEWBIE_GUIDE = 40,
    }

    public enum EM_USERTASK_STATE
    {
        /// <summary>
        /// States 0 to 4 in the order written.
        /// </summary>
        UNACCPECTED = 0,
        ACCPECTED = 1,
        COMPECTED = 2,
        INPRISE = 3,
        CLOSE = 4,
    }

    public enum PRISE_CATEGORY
    {
        /// <summary>
        /// BEGIN (100) and END (200) bound the range; the categories take 101 to 104.
        /// </summary>
        BEGIN = 100,
        DAILY = 101,
        SPECIALTIME = 102,
        WEALTHBOX = 103,
        RECOVERCURY = 104,
        END = 200,
    }
}
