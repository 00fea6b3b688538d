/*
 * Declares the callback types used for socket connect, receive, send, error and disconnect events,
 * for finished command queues and for key-value storage. It also declares the numeric codes
 * exchanged with the servers: error flags, binding operations, rewards and exchanges, room entry
 * results, notification operations and styles, rankings, chat, gifts and activities. Several enums
 * give more than one name to the same value, and some use byte as the underlying type, which
 * decides how many bytes Utils.StructToBytes writes for them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static Eldeto.Common.Pub;
namespace Eldeto.Common
{
    #region 事件函数类型

    /// <summary>
    /// dns and ip_port default to "", so a handler can be called with only the result and error
    /// code.
    /// </summary>
    public delegate void CbOnConnect(bool success, Pub.SocketResult errId, string dns = "", string ip_port = "");

    public delegate void CbOnConnectReturn(bool success, string host, int port, SocketConnPhase phase, ENUM_CONN_STATE state);

    public delegate void CbOnReceive(bool success, Pub.SocketResult errId, int length, byte[] data);

    /// <summary>
    /// Hands the handler the queue of command items that belonged to the finished task.
    /// </summary>
    public delegate void CbOnTaskDone(bool success, Queue<MsgCmdItem> task);

    public delegate void CbOnSendOk(bool success, Pub.SocketResult errId, int length);

    /// <summary>
    /// When no message is supplied, errMsg defaults to a fixed placeholder text.
    /// </summary>
    public delegate void CbOnError(Pub.SocketResult errId, string errMsg = " <error: no description> ");

    public delegate void CbOnDisconnect(bool success, Pub.SocketResult errId);

    /// <summary>
    /// Receives the message ids with a payload object and returns an object in its place.
    /// </summary>
    public delegate object CbOnCmdReady(Pub.TMsgIds ids, object obj);

    public delegate int CbGetNetProviderType();

    public delegate bool CbIsFlag();

    public delegate void CbWriteValueWithKey(string key, string value);

    /// <summary>
    /// The default value defaults to "", for use when the key is absent.
    /// </summary>
    public delegate string CbReadValueWithKey(string key, string value_default = "");
    #endregion
}

namespace Eldeto.Common //这些类型不依赖于系统，也给系统用，独立判断。
{   //服务器内部/客户端都要使用的标记
    #region 方向敏感的枚举类型定义#throw_mark# 不少于 3个-----

    /// <summary>
    /// SUCCESS and ERR_NONE are both 0 and compare equal. ERR_CONNECT is negative, so a connection
    /// failure sorts below success.
    /// </summary>
    public enum EM_ERROR_FLAG
    {
        ERR_CONNECT = -1,
        SUCCESS = 0,
        ERR_NONE = 0,
        ERR_TIMEOUT = 1,
        ERR_RET_FAIL = 2,
        ERR_OTHER = 3
    }

    /// <summary>
    /// Byte-based, so StructToBytes writes one byte. ReLgoin is an alias of ReLogin, and using it
    /// raises an obsolete warning.
    /// </summary>
    public enum EM_CUT_RETURN_TYPE : byte
    {
        None = 0,
        ReLogin = 1,
        ReEnterRoom = 2,
        [Obsolete("请使用ReLogin")]
        ReLgoin = 1,
    }

    /// <summary>
    /// Values are single bits from 0x01 to 0x80, so they can be combined with bitwise OR.
    /// enUnBindWireless is 0xff, which sets all eight bits. BIND, MODIFY, BT_MOBILE and BT_PASSWD
    /// reuse existing values.
    /// </summary>
    public enum EM_BIND_TYPE
    {//值需要和hallgate和gateTrxgame的枚举服务器端保持一致
        enBindCheck = 0x01,
        enBind = 0x02,
        enUnBind = 0x04,
        enUnBindAllMac = 0x08,
        enMobileLogin = 0x10,
        enChangeBind = 0x20,
        enGetVerifyCode = 0x40,
        enChkVerifyCode = 0x80,
        enUnBindWireless = 0xff,
        BIND = enBind,
        MODIFY = enChangeBind,
        BT_MOBILE = enMobileLogin, // value not given by the code
        BT_PASSWD = enGetVerifyCode, // value not given by the code
    }

    #region 游戏货币交换相关

    /// <summary>
    /// Int-based, so CalculateEnumSize reports 4 bytes. Values run from 0 to 8 without gaps.
    /// </summary>
    public enum EM_AwardType
    {
        Unknown = 0,
        Gold = 1,           //金币
        Coupon = 2,         //奖券
        PhoneFee = 3,       //话费
        RealAward = 4,       //实物
        // value not given by the code
        Diamond = 5,
        GetMoney = 6,
        Prop = 7,
        VIP = 8,
    }

    /// <summary>
    /// The EM_ExchangeType_ names are aliases of the short names, with the same values 1 to 3.
    /// </summary>
    public enum EM_ExchangeType
    {
        Gold = 1,        //刷新金币
        PhoneFee = 2,       //刷新话费
        RealReward = 3,     //获取实物奖品
        EM_ExchangeType_Gold = Gold,
        EM_ExchangeType_PhoneFee = PhoneFee,
        EM_ExchangeType_TrueReward = RealReward,
    }

    /// <summary>
    /// Unknow is set to 100, apart from the -1 to 2 range of real states.
    /// </summary>
    public enum EM_ExchangeRecordStatus
    {
        Fail = -1,// 奖品发放失败
        Exchanging = 0,// 领取中
        Success = 1,// 领取成功
        Delivered = 2,// 已经发放
        Unknow = 100// 未知
    }

    #endregion

    #region 领取状态相关

    /// <summary>
    /// Only the first value is explicit: CAN_FETCH follows as 0, FETCHING as 1 and FETCHED as 2.
    /// </summary>
    public enum EM_FETCH_STATE
    {
        CANNOT_FETCH = -1,
        CAN_FETCH,
        FETCHING,
        FETCHED
    }

    #endregion

    /// <summary>
    /// Values rise with severity, from a normal beat through missed beats to the two disconnect
    /// cases.
    /// </summary>
    public enum EM_HeartBeatMissedReason
    {
        HeartBeatNormal = 0,                  // 收到了心跳回复或者客户端发送了任何消息
        BeatMissed_Once = 1,                  // 漏了一个心跳包
        BeatMissed_AboveLimit = 2,            // 漏心跳的数量超过了规定范围，强制断开与服务器的联系
        SocketDisconnect_Error = 3,           // Socket错误造成连接断开
        SocketDisconnect_Normal = 4,          // Socket正常断开
    }

    /// <summary>
    /// Byte-based, so it is serialised as a single byte.
    /// </summary>
    public enum EM_EnterRoomType : byte
    {
        ScoreRoom = 0,          //记分场
        GoldRoom = 1,           //现金场
    }

    /// <summary>
    /// Byte-based, with values 0 to 3.
    /// </summary>
    public enum EM_EnterRoomMethod : byte
    {
        EnterRoom = 0,                  //进入房间的方式
        ServerSelectRoom = 1,           //
        RandomMatchServerSelectRoom = 2,//在具体哪个带场相同的房间里，匹配指定类型的牌
        E_ENTERROOMMETHOD_SMART = 3,
    }

    /// <summary>
    /// 进入房间的状态返回值,对应CSGateEnterRoomMsg.cpp的SEnterRoomMsg::EM_ENTER_ROOM_ERR
    /// ps：ServerSelectRoom和RandomMatchServerSelectRoom的区别：前者是选定的房间、后者是再选定的牌种，系统随机进入其中。
    /// +可增加自动匹配牌型的后缀，统称为快速开始/自动匹配桌子
    /// </summary>
    public enum EM_ERR_ENTER_ROOM
    {
        Success,                    //进入成功状态
        ConnectFail,                //连接失败
        NoMainSvr,                  //没有大厅服务器
        NoGSSvr,                    //没有游戏服务器
        LoginGSFail,                //登录游戏服务器失败
        LoginGSFailDB,              //登录游戏服务器失败（数据库）
        InOtherGS,                  //登录到了其他游戏服务器
        FindSeateFail,              //没有找到桌子或座位
        CheckDBLoginFail,           //检查客户端登录成功失败
        JoinPrivateRoomPwdFail,     //加入带密码的私人牌位密码不对
        JoinPrivateRoomMoneyNotEnough,	//以可用货币数量进入带点数的私人房间，数量不足。
        JoinPrivateRoomMoneyOverFlow,	//以可用货币数量进入带点数的私人房间，数量超过非黄金场进入的条件。
        ERR_ENTER_ROOM_OK = Success,
        ERR_USER_IN_OTHER_GAMESVR = InOtherGS,
        EEER_PLAYING_IN_OTHER_ROOM = InOtherGS,
        // value not given by the code
        ERR_ENTER_ROOM_ROOM_MAX_USER_ERROR = 12,
        FullPlay = 13,
        ERR_ENTER_ROOM_OUT_OF_RANGE = 14,
        ERR_MINIG_CARD_ERROR = 15,
        ERR_ENTER_ROOM_STATION_EXIST = 16,
        ERR_ENTER_ROOM_USERGAMENUM_ERROR = 17,
        ServiceFailure = 18,
    }

    /// <summary>
    /// Byte-based. Value 1 has no known purpose and is named only as unknown.
    /// </summary>
    public enum EM_FIND_SEAT : byte
    {          //查找座位的原因
        NORMAL = 0,        //正常查找座位
        UNKNOWN1 = 1, //未知
        TRACE = 2,
        CHENGE = 3     //换桌子
    }

    /// <summary>
    /// Each operation is one bit from 0x0001 to 0x8000, so all of them fit in 16 bits and can be
    /// tested with AND. The HTEX_OP_ names reuse those bits.
    /// </summary>
    public enum EM_HTEX_OP
    {
        HTEX_CUTREASON = 0x0001, // 断线原因
        HTEX_CHAT_BAN = 0x0002, // 禁言通知,只有第三个形参有用
        HTEX_STRONGBOX = 0x0004, // 保险柜正确与否
        HTEX_IRECHARGE = 0x0008, // 充值结果通知
        HTEX_CLOSEROOM = 0x0010, // 桌子结束通知
        HTEX_CUTSERVER = 0x0020, // 包含已经发生换桌动作的强行服务器切换（程序员通知玩家）
        HTEX_GAMEFRAME = 0x0040, // 发送游戏统一框架信息

        HTEX_CHG_BANK_PSW_RES = 0x0080, // 修改保险箱密码结果

        HTEX_PERFECT_AWARD = 0x0100, // 5k完善个人信息送奖励（黄金1000一次，每天可领）

        HTEX_KICKOUTTABLE_BYGM = 0x0200, // 强制离开房间，客户端禁用开始和准备按扭，游戏管理员使用
        HTEX_KICKOUTROOM_BYGM = 0x0400, // 踢出游戏大厅，客户端应弹回登录窗口，游戏管理员使用
        HTEX_DISMISSTABLE_BYGM = 0x0800, // 解散桌子，客户端禁用开始和准备按扭，桌妖马使用

        HTEX_KICKOUTTABLE_BYVIP = 0x1000, // VIP玩家帮玩家请求离开房间，客户端禁用开始和准备按扭

        HTEX_VARY_STYLE = 0x2000, // 更改类型 使用CHTexNotifyMsg的接收参数int1保存StyleID
        HTEX_LOGIN_DUPLICATE = 0x4000, // 登录成功,且在多个地方同时登录，请修改登录密码
        HTEX_ROOM_KICKED = 0x8000, // 因有玩家进入房间，而被挤掉座位的通知，填入 EM_CUT_REASON::CUTR_ROOM_KICKED
        HTEX_OP_CUT = HTEX_CUTREASON,
        HTEX_OP_KICK_OUT_FROMROOM = HTEX_KICKOUTTABLE_BYGM,
        HTEX_OP_KCIK_OUT_BY_GM = HTEX_KICKOUTROOM_BYGM,
        HTEX_OP_RELOAD_HINTMSG = HTEX_LOGIN_DUPLICATE,
        HTEX_OP_CUSTOM_VIEW = HTEX_VARY_STYLE,
        HTEX_OP_CUSTOM = HTEX_GAMEFRAME,
    }

    /// <summary>
    /// These are sequential style numbers, not bit flags. The HTEXS_ names alias existing values,
    /// except HTEXS_DISCONNECT, which is 7.
    /// </summary>
    public enum EM_HTEX_STYLEID
    {
        HTEX_STYLE_NONE = 0x00,

        // 带计时器的类型
        HTEX_STYLE_SET_TIMEOUT = 0x01,

        // 有确定按钮的类型
        HTEX_STYLE_DLG_OK = 0x02,
        HTEX_STYLE_DLG_OK_CANCEL = 0x03,
        HTEX_STYLE_DLG_YES_NO = 0x04, // 两按扭分别对应原来玩家返回消息的Int2和Int3

        // 聊天框游戏内消息提示样式
        HTEX_STYLE_GAME_MSG = 0x05,

        // 判定框提醒类型
        HTEX_STYLE_JUDGE_MONEY = 0x06,
        HTEXS_OTHERTIP = HTEX_STYLE_GAME_MSG,
        HTEXS_OTHERVIEWTIP = HTEX_STYLE_SET_TIMEOUT,
        HTEXS_OTHERVIEWBTNBOTH_SINGLESTR = HTEX_STYLE_DLG_OK,
        HTEXS_OTHERVIEWBTNBOTH_CANCELSTR = HTEX_STYLE_DLG_OK_CANCEL,
        HTEXS_OTHERVIEWBTNBOTH = HTEX_STYLE_DLG_YES_NO,
        HTEXS_DISCONNECT = 0x07, // value not given by the code
    }

    /// <summary>
    /// Numbers have gaps (2 to 10 and 19 are unassigned). Several aliases share 14, 15, 21 and 22,
    /// so a switch can name only one case for each value.
    /// </summary>
    public enum EM_HTEX_STRID
    {
        HTEX_STRID_NONE = 0,
        HTEX_STRID_PRIVATEROOM_DISMISS = 1, // 解散私密房间
        HTEX_STRID_MATCH_FEE_CONFIRM = 11, // 检查是否足够报名费

        HTEX_STRID_JSON = 12, // Int1, 样式号;Int2, 样式类型, 带DLG系列的, 0为ok, 1为cancel;Int3, 附带整数;Str1, JSON字符串
        HTEX_STRID_XML = 13, // Int1, 样式号;Int2, 样式类型, 带DLG系列的, 0为ok, 1为cancel;Int3, 附带整数;Str1, XML字符串

        HTEX_STRID_RECHARGE = 14, // 彩池不足充值 显示去充值

        HTEX_STRID_PROPER_TABLE = 15, // 服务器建议更换桌子

        HTEX_STRID_ROOM_CLOSING = 16, // 房间关闭，暂时无法进入

        HTEX_STRID_PREVENT_ADDICT = 17, // 防止沉迷提示

        HTEX_STRID_LOGIN_REPLACE = 18, // 其他客户端登录此账号

        HTEX_STRID_IN_SERVERID = 20, // 在指定服务器类型ID中

        HTEX_STRID_SUPER_ROOM_VIP_LIMIT = 21, // 超级场，VIP等级限制

        HTEX_STRID_PROPER_ROOM = 22, // 服务器建议更换房间		
        HTEX_JUDGEMONEY = HTEX_STRID_RECHARGE,
        EM_HTEX_RECOMMEND_RECHARGE = HTEX_STRID_RECHARGE,
        HTEX_STRID_MONEY_AUTORECHARGE = HTEX_STRID_RECHARGE,
        HTEX_STRID_MONEY_TABLE_AUTOJUMP = HTEX_STRID_PROPER_TABLE,
        HTEX_STRID_MONEY_TABLEQUEUE_AUTOJUMP = HTEX_STRID_PROPER_ROOM,
        EM_HTEX_RECOMMEND_LESS_MONEY_ROOM = HTEX_STRID_PROPER_ROOM,
        EM_HTEX_ENTER_ROOM_NO_ENOUGH_MONEY_VIP_CARD = HTEX_STRID_SUPER_ROOM_VIP_LIMIT,
        // value not given by the code
        EM_HTEX_RECOMMEND_LESS_MONEY_ROOM_2 = 23,
        HTEX_ACCOUNT_NOT_ENOUGH = 24,
        HTEX_YINGFEN_NOT_ENOUGH = 25,
        HTEX_QUICK_GET_YF_BANDED = 26,
        WillBlockAccount = 27,
    }

    /// <summary>
    /// Int-based, with values 0 to 2.
    /// </summary>
    public enum EM_ChangeLogoType
    {
        LOGO = 0,
        LOGO_FRAME = 1,
        LOCLE_PHOTO = 2, // value not given by the code
    }

    /// <summary>
    /// Int-based despite the hex literals. The codes run without gaps from 0x00 to 0x1B, and
    /// FAIL_FAIL stands apart at 0xFF.
    /// </summary>
    public enum EM_COME_IN_ROOM_STATE
    {
        SUCCESS = 0x00,                   // 成功进入游戏房间
        FAIL_ALREADYUSER = 0x01,        // 用户已存在
        FAIL_NALLOW_SCORE_L = 0x02,        // 筹码太少，不能进房(新协议)
        FAIL_NALLOW_SCORE_H = 0x03,        // 筹码太多，不能进房(新协议)
        FAIL_NALLOW_RUNAWAY_H = 0x04,        // 逃跑的太多，不能进房(新协议)
        FAIL_NALLOW_CUT_H = 0x05,        // 掉线的太多，不能进房(新协议)
        FAIL_NALLOW_NETSPEED_H = 0x06,        // 网速太慢(新协议)
        FAIL_NALLOW_IP_H = 0x07,        // IP受限
        FAIL_USER_SCORE_L = 0x08,        // 筹码太少，不能进房
        FAIL_USER_SCORE_H = 0x09,        // 筹码太多，不能进房
        FAIL_USER_RUNAWAY_H = 0x0A,     // 逃跑的太多，不能进房
        FAIL_USER_CUT_H = 0x0B,     // 掉线的太多，不能进房
        FAIL_USER_NETSPEED_H = 0x0C,     // 网速太慢，不能进房
        FAIL_USER_IP_H = 0x0D,     // IP受限
        FAIL_PSW_FAIL = 0x0E,        // 密码错误
        FAIL_YOURSCORE_L = 0x0F,        // 对方筹码太少
        FAIL_NOPLAYING = 0x10,        // 房间未开放
        FAIL_LOWPOINT = 0x11,        // 积分过低或过高
        FAIL_GAMEBEGIN = 0x12,        // 游戏已经开始
        FAIL_NOUSER = 0x13,        // 用户不存在
        FAIL_WATCHERSFULL = 0x14,        // 观战玩家满
        FAIL_QUENEING = 0x15,        // 用户等待状态，未被选拔
        FAIL_MUST_QUENE = 0x16,        // 需要等待选拔
        FAIL_FULL = 0x17,        // 房间是满的，无法进入
        FAIL_SITDOWN_FAIL = 0x18,        // 扣费或设定位置失败
        FAIL_SUBSCRIBED = 0x19,        // 已经预约，不能再进入房间
        FAIL_ALREADYINTABLE = 0x1A,        // 已经在桌子里了

        FAIL_NO_TIP = 0x1B,        // 无提示信息的错误代码

        FAIL_FAIL = 0xFF         // 失败
    }

    /// <summary>
    /// Byte-based, with values 0 to 3.
    /// </summary>
    public enum EM_FeedbackSubject : byte
    {
        Account = 0,
        Lobby = 1,
        Game = 2,
        Advice = 3
    }

    /// <summary>
    /// RichRank, DayRank and TodayRank are aliases of 1 to 3, and the later ranks continue at 4 to
    /// 6.
    /// </summary>
    public enum EM_HallRankType
    {
        Richer = 1, //财富榜
        Profit = 2, //
        Gold = 3,   //金币榜
        RichRank = Richer,
        DayRank = Profit,
        TodayRank = Gold,
        // value not given by the code
        FishRate = 4,
        GunRate = 5,
        DayActive = 6,
    }

    // 财富榜栏目
    public enum EM_HallRicherRankType
    {
        LastWeek = 1, 	//上周排行
        ThisWeek = 2	//本周排行
    };

    /// <summary>
    /// Int-based, with values 0 to 3.
    /// </summary>
    public enum EM_CHAT_TYPE
    {
        SYSTEM = 0, // 系统消息，显示在顶端
        BUGLE = 1, // 喇叭消息
        SINGLE = 2, // 私聊
        POP = 3 // 气泡
    }
    //返回的响应状态码，与服务器一致.
    public enum EM_GIFT_RESP
    {
        SUCCESS = 0,				//成功
        ERROR_TOKENFETCHED = 1,     //已经领取了类型的礼包，只能领取一次
        ERROR_CODEFETCHED = 2,	    //兑换码已经使用过
        ERROR_INPUT = 3,			//输入错误
        ERROR_OVERDUE = 4,			//兑换码过期
        ERROR_SORT = 5,				//游戏类型不匹配
        ERROR_GAMEID = 6,			//游戏ID不匹配
    }

    /// <summary>
    /// Int-based, with values 0 to 4.
    /// </summary>
    public enum EM_GAME_ACTION
    {
        EGG = 0,
        CLAP_HANDS = 1,
        WATER = 2,
        FLOWER = 3,
        MONEY = 4,
    }

    /// <summary>
    /// NONE is -1, outside the real range. COUNT is 4, one past MASTER, so it equals the number of
    /// field types from 0 to 3. The FT_ names alias those four.
    /// </summary>
    public enum EM_FIELD_TYPE
    {
        NONE = -1,       //无
        NOVICE = 0,        //新手场
        NORMAL = 1,      //普通场
        ADVANCED = 2,    //高级场
        MASTER = 3,       //大师场
        COUNT = 4,           //场类型人数
        FT_CIVILIAN = NOVICE,
        FT_LAND = NORMAL,
        FT_RHR = ADVANCED,
        FT_NOBLE = MASTER,
    }

    /// <summary>
    /// Byte-based day flags with one bit per day, Sunday first. Days combine with OR, for example
    /// Monday | Friday = 34, and all seven days give 127.
    /// </summary>
    public enum EM_FREE_DAY : byte
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }

    /// <summary>
    /// No explicit values, so the codes run 0 to 5 in declaration order.
    /// </summary>
    public enum EM_CMD_ERR_CODE
    {
        CONN_ERR,
        NOT_FOUND,
        EXCEPTION,
        RET_ERR,
        TIMEOUT,
        UNKNOWN,
    }

    /// <summary>
    /// Values fall in three groups: 0 to 2 for display kinds, 100 to 102 for recharge rewards and
    /// 111 to 112 for notices.
    /// </summary>
    public enum EM_ACTIVITY_SHOWTYPE
    {//活动显示类型，在服务器端也有定义。
        //一般活动
        NORMAL = 0,
        //只允许每天一次的活动（首充、推荐、功能介绍、公告）
        CHARGE_FIRST = 1,
        //特殊编辑的活动（幸运抽奖、百人牛牛）
        EXTRA_EDIT = 2,

        //充值有礼-累计
        CHARGE_SUM = 100,
        //充值有礼-当天
        CHARGER_DAILY = 101,
        //充值有礼-小时
        CHARGER_CLOCK = 102,

        //喜从天降-广告
        NOTICE_AD = 111,
        //登录公告
        LOGIN_POPUP = 112,
    }
    #endregion 游戏房间内使用的
}
