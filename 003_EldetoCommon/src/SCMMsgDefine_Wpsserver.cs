/*
 * Lists the one-byte message IDs used with the WPS server and defines packers for three exchanges:
 * a list reply, the mobile binding request and reply, and the machine-code binding request. Each
 * packer derives from BasePacker and overrides packMsgBody or unpackMsgBody, which handle the
 * fields in a fixed order; each _SIZE equals the sum of those field lengths. Strings travel as
 * fixed-length UTF-8 byte arrays, converted by properties through Utils. NetMsg_List checks its
 * item count and size before reading the payload and hands the buffer to ItemsHelper for typed
 * items.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// WP消息号，我们消息头里面千万不要用这些消息号，否则消息进来解包就有问题了。
    /// </summary>
    public class WpMsgs
    {
        /// <summary>
        /// GAMESERVER_MSG and WPS_SERVER_MSG share the value 4, so a header byte of 4 alone does
        /// not tell the two apart. These are header values, separate from the WP_MSG_ID constants
        /// below.
        /// </summary>
        public const Byte GAMESERVER_MSG = 4;//游戏服务器上报消息头
        public const Byte WPS_SERVER_MSG = 4;//向WPS服务器发送消息的消息头

        /// <summary>
        /// Every ID is a Byte, so values run from 0 to 255. Within this class 0, 14, 22, 23, 29,
        /// 148, 149, 199 to 201, 222, 246 and 255 are not assigned. Check the whole list before
        /// picking a new ID, because it is not kept in numeric order.
        /// </summary>
        public const Byte WP_MSG_ID_CONNECT_MS = 1;        //连接管理服务器
        public const Byte WP_MSG_ID_CONNECT_MS_RET = 2;        //连接管理服务器返回
        public const Byte WP_MSG_ID_CHECKHALL_VER = 3;        //检查游戏版本
        public const Byte WP_MSG_ID_CHECKHALL_VER_RET = 4;        //检查游戏版本返回
        public const Byte WP_MSG_ID_LOGIN = 5;        //请求登陆
        public const Byte WP_MSG_ID_LOGIN_RET = 6;        //登录返回
        public const Byte WP_MSG_ID_USERDATA = 7;        //大厅用户信息
        public const Byte WP_MSG_ID_GET_JETTONMONEY = 8;    //查询分数列表
        public const Byte WP_MSG_ID_RES_JETTONMONEY = 9;    //查询分数列表返回
        public const Byte WP_MSG_ID_LOGIN_3RDPARTY = 10;    //请求登陆第二套密码系统
        public const Byte WP_MSG_ID_3RDPARTYDATA_COMMON = 11;        // 第二套密码系统公共数据
        public const Byte WP_MSG_ID_3RDPARTYDATA_SPECIAL = 12;        // 第二套密码系统私有数据
        public const Byte WP_MSG_ID_3RDPARTYDATA_PROXY = 13;        // 第二套密码系统代理数据
        public const Byte WP_MSG_ID_LOGIN_MD5 = 15;        //登录验证，32为md5编码
        public const Byte WP_MSG_ID_BIND_MOBILE_REQ = 16;    //绑定/解绑手机请求
        public const Byte WP_MSG_ID_BIND_MOBILE_RESP = 17;            //绑定/解绑手机请求返回
        public const Byte WP_MSG_ID_BIND_MAC_REQ = 18;            //绑定/解绑机器码请求
        public const Byte WP_MSG_ID_BIND_MAC_RESP = 19;            //绑定/解绑机器码请求返回
        public const Byte WP_MSG_ID_BIND_MAC_GETCODE = 20;            //手机号获取验证码
        public const Byte WP_MSG_ID_BIND_MAX_GETCODE_RES = 21;            //手机号获取验证码结果
        public const Byte WP_MSG_ID_CLINET_VER = 24;        // 客户端版本信息发送，保证大厅可以升级后连接login, googlepaly;
        public const Byte WP_MSG_ID_CONNECT_MSEX = 25;        //连接管理服务器，扩展版本
        public const Byte WP_MSG_ID_GAMELIST_RET = 26;        //所有游戏列表 扩展
        public const Byte WP_MSG_ID_AUTOSAVE_REQ = 27;         //保险柜自动转入/取出使用，客户端禁止使用！！！
        public const Byte WP_MSG_ID_AUTOSAVE_RESP = 28;         //保险柜自动转入/取出使用回应，客户端禁止使用！！！
        //(外网地址)通过标签来获得具体的非俱乐部游戏服务器登录，推荐
        public const Byte WP_MSG_ID_CONNECT_GS_SIMPLE = 30;
        public const Byte WP_MSG_ID_CONNECT_GS_SIMPLE_RET = 31;
        public const Byte WP_MSG_ID_REQ_SERVERLIST = 32;	//游戏标志符，用于删除客户端IP高位
        public const Byte WP_MSG_ID_SERVERLIST_RET = 33;	//所有游戏列表
        //通过标签+gamekind+prgtype来获得 具体的非俱乐部游戏服务器登录，不推荐使用
        public const Byte WP_MSG_ID_CONNECT_GS = 34;	//通过标签来获得具体的服务器登录 gs_simple 
        public const Byte WP_MSG_ID_CONNECT_GS_RET = 35;	//返回具体的地址信息
        //对服务器上报的消息进行转发给客户端
        public const Byte WP_MSG_ID_HALL_LOGIN = 36;	//登录大厅
        public const Byte WP_MSG_ID_HALL_LOGIN_RET = 37;	//登录大厅返回
        public const Byte WP_MSG_ID_HALL_LOCK = 38;	//锁定大厅
        public const Byte WP_MSG_ID_HALL_YOURGAMEDATA22 = 39;	//用户游戏信息 2.02版大厅
        public const Byte WP_MSG_ID_HALL_USERDATA22 = 40;	//用户数据
        public const Byte WP_MSG_ID_HALL_PLAYINGROOM = 41;	//用户正在游戏中的房间数据(房间、座位、描述)
        public const Byte WP_MSG_ID_HALL_SERVERINFO21 = 42;	//大厅服务器信息2.01版
        public const Byte WP_MSG_ID_HALL_LOCKROOM = 43;	//锁定房间
        public const Byte WP_MSG_ID_HALL_SERVERINFOEX = 44;	//大厅扩展配置信息
        public const Byte WP_MSG_ID_HALL_USERCOMEINROOM_PSW = 45;	//用户进入了带密码房间或观察室
        public const Byte WP_MSG_ID_HALL_USER_CUTGAMESERVER = 46;	//用户因游戏内部原因被迫从游戏内退到大厅(轧苗头过程中相同用户名登陆被迫退到大厅也走这条逻辑)
        public const Byte WP_MSG_ID_HALL_USER_CUTGAMESERVER_RET = 47;	//通知游戏服务器用户断开的处理结果
        public const Byte WP_MSG_ID_HALL_REQUESTTYPE = 48;    //被代理用户请代理帮他请求某个数据
        public const Byte WP_MSG_ID_HALL_RESPONDTYPE = 49;    //代理把请求到的数据回应给被代理用户
        public const Byte WP_MSG_ID_HALL_HINT_MSG_EX = 50;	//大厅提示信息扩展版本
        public const Byte WP_MSG_ID_HALL_CUTUSER_RETURN = 51;	//采矿匹配断线后返回游戏
        public const Byte WP_MSG_ID_HALL_USERCOMEINROOM = 52;	//用户进入了房间或观察室
        public const Byte WP_MSG_ID_HALL_WATCHERCOMEIN = 53;	//观察进入房间
        public const Byte WP_MSG_ID_HALL_USERLEFTROOM = 54;	//用户离开了房间或观察室
        public const Byte WP_MSG_ID_HALL_USERLEFT = 55;	//改变状态为不在房间不在桌子
        public const Byte WP_MSG_ID_HALL_COMEIN_ROOM = 56;	//进入房间
        public const Byte WP_MSG_ID_HALL_COMEIN_ROOM_PSW = 57;	//判断密码是否正确
        public const Byte WP_MSG_ID_HALL_COMEINWATCHER = 58;	//进入观察室
        public const Byte WP_MSG_ID_HALL_COMEINWATCHER_PSW = 59;	//进入观察室密码
        public const Byte WP_MSG_ID_HALL_ROOMMASTER = 60;	//房间状态控制
        public const Byte WP_MSG_ID_HALL_COMEINROOM_FAIL = 61;	//用户进入房间失败
        public const Byte WP_MSG_ID_HALL_ROOM_LEFT = 62;	//用户退出房间
        public const Byte WP_MSG_ID_HALL_YOULEFTROOM = 63;	//用户退出房间 2.01版
        public const Byte WP_MSG_ID_HALL_YOULEFTROOM_SCORE = 64;	//用户退出房间 2.01版扩展
        public const Byte WP_MSG_ID_HALL_CONFIG29 = 65;	//获取用户配置信息
        public const Byte WP_MSG_ID_HALL_HINT_MSG = 66;	//大厅提示信息
        public const Byte WP_MSG_ID_HALL_COMEINROOM_FAIL21 = 67;	// 扩展，用户进入房间失败 2.01版

        public const Byte WP_MSG_ID_HALL_USERCUT = 68;	//采矿用户逃跑
        public const Byte WP_MSG_ID_HALL_CUTUSERLOGIN = 69;	//采矿用户登录
        public const Byte WP_MSG_ID_HALL_USERINVITE = 70;	//邀请用户
        public const Byte WP_MSG_ID_HALL_KICKUSER = 71;	//踢人
        public const Byte WP_MSG_ID_HALL_SELF_COMEIN_ROOM = 72;	//用户是第一次进入大厅
        public const Byte WP_MSG_ID_HALL_ROOMINFO_REQ = 73;	//房间人员信息请求
        public const Byte WP_MSG_ID_HALL_USERINFO_RESP = 74;	//房间人员信息响应
        public const Byte WP_MSG_ID_HALL_TABLE_RESP = 75;	//房间人员信息响应
        public const Byte WP_MSG_ID_HALL_WATCHERUSER_RESP = 76;	//响应观战发送
        public const Byte WP_MSG_ID_HALL_LOCKTABLE_RESP = 77;	//锁桌请求响应
        public const Byte WP_MSG_ID_HALL_SPECIAL_LEFTROOM = 78;	//比赛离开情况
        public const Byte WP_MSG_ID_SERVERLIST_EX_RET = 79;	//获取a确切的游戏级别名称
        public const Byte WP_MSG_ID_HALL_UPDATEEMONEY = 80;	//奖金地方同步队员帐户金额和信用
        public const Byte WP_MSG_ID_HALL_UPDATE_EXPERIENCE = 81;	//经验值同步
        //以下为私有网络版测试用 
        public const Byte WP_MSG_ID_HALL_ROOM_IAMREADY = 82;	//用户已经准备好
        public const Byte WP_MSG_ID_HALL_USERREADY = 83;	//更新游戏状态
        public const Byte WP_MSG_ID_HALL_GAMEBEGIN = 84;	//广播游戏开始
        public const Byte WP_MSG_ID_HALL_GAMEEND = 85;	//项目2.01的WP_MSG_ID_YOULEFTROOM_SCORE改为此ID
        public const Byte WP_MSG_ID_ROOM_USERCHAT = 86;	//聊天
        public const Byte WP_MSG_ID_PRIVATE_CHAT = 87;	//私聊
        public const Byte WP_MSG_ID_HALL_REQUEST_USERMONEY = 88; //请求用户余额
        public const Byte WP_MSG_ID_HALL_RESP_USERMONEY = 89;	//响应用户余额
        public const Byte WP_MSG_ID_HALL_TABLEUSER = 90;	//房间在桌用户信息列表,上层见详细的座位结构体定义
        public const Byte WP_MSG_ID_HALL_FINDSEAT = 91;	//请求快速寻座
        public const Byte WP_MSG_ID_HALL_FINDSEAT_RES = 92;//请求结果回应
        public const Byte WP_MSG_ID_HALL_TABLEUSER_EX = 93;	//无VIP时，该命令字用于发送桌子上的相关信息
        public const Byte WP_MSG_ID_HALL_USERCOMEINROOM_EX = 94;	//用户进入了房间或观察室
        public const Byte WP_MSG_ID_HALL_WATCHERCOMEIN_EX = 95;	//观察进入房间

        public const Byte WP_MSG_ID_BANK_DRAW_MONEY_MSG = 96;	//取款请求
        public const Byte WP_MSG_ID_BANK_DRAW_MONEY_RESULT = 97;	//取款结果
        public const Byte WP_MSG_ID_BANK_SAVE_MONEY_MSG = 98;	//存款请求
        public const Byte WP_MSG_ID_BANK_SAVE_MONEY_RESULT = 99;	//存款结果
        public const Byte WP_MSG_ID_BANK_CHANGE_PSW_MSG = 100;	//修改银行密码请求
        public const Byte WP_MSG_ID_BANK_CHANGE_PSW_RESULT = 101;	//修改银行密码结果

        public const Byte WP_MSG_ID_GETUSER_COMMONINFO = 102;	//获得玩家通用信息
        public const Byte WP_MSG_ID_USER_COMMONINFO_RES = 103;	//提供玩家通用信息

        public const Byte WP_MSG_ID_GET_GAMECUSTOMERINFO = 104;	//获得当前游戏的加盟商信息
        public const Byte WP_MSG_ID_GAMECUSTOMERINFO_RES = 105;	//当前游戏加盟商信息响应

        public const Byte WP_MSG_ID_BROADCAST_MESSAGE = 106;	//广播消息，用于在大厅界面翻滚显示
        public const Byte WP_MSG_ID_BROADCASTEX_MESSAGE = 107;	//广播消息（扩展版本）

        public const Byte WP_MSG_ID_NOTICE_REQ = 108;	//公告请求
        public const Byte WP_MSG_ID_NOTICE_RESP = 109;	//公告响应

        public const Byte WP_MSG_ID_PSWCHANGE_REQ = 110;	//用户密码改变请求
        public const Byte WP_MSG_ID_PSWCHANGE_RESP = 111;	//用户密码改变返回

        public const Byte WP_MSG_ID_MODIFY_INFO = 112;	//修改用户信息
        public const Byte WP_MSG_ID_MODIFY_INFO_RES = 113;	//修改用户信息返回

        public const Byte WP_MSG_ID_PROXY_MESSAGE = 114;	//代理设定或取消消息

        public const Byte WP_MSG_ID_GETCHECKCODE = 115;	//获取验证码
        public const Byte WP_MSG_ID_GETCHECKCODE_RES = 116;	//获取验证码返回
        public const Byte WP_MSG_ID_GETNEWPASSWORD = 117;	//获取新密码
        public const Byte WP_MSG_ID_GETNEWPASSWORD_RES = 118;	//获取新密码返回

        public const Byte WP_MSG_ID_HALL_PORPERTYEX = 119;	//道具相关消息
        public const Byte WP_MSG_ID_HALL_FINDSEATEX = 120;	//快速开局请求

        public const Byte WP_MSG_ID_GET_BINDINFO = 121;	//请求绑定信息

        public const Byte WP_MSG_ID_HALL_SET_BONUS_POOL = 122;	//设置投注额
        public const Byte WP_MSG_ID_HALL_UPDATE_BONUS_POOL = 123;	//更新投注额

        public const Byte WP_MSG_ID_HALL_UPDATESPECIAL = 124;	//通知特殊配置改动

        public const Byte WP_MSG_ID_GET_EXTRAINFO = 125;	//发送玩家ID请求EXtra信息
        public const Byte WP_MSG_ID_RESP_EXTRAINFO = 126;	//发送玩家ID请求EXtra信息响应

        public const Byte WP_MSG_ID_ROOM_BASEMONEY = 127;	//发送房间底注

        public const Byte WP_MSG_ID_GAMEFEE = 128;	//发送游戏税收设定

        public const Byte WP_MSG_ID_ONLINEFEE = 129;	//玩家在线费用

        public const Byte WP_MSG_ID_SCORELIMIT_LIST = 130;	//积分限制列表

        public const Byte WP_MSG_ID_REQ_GAMEUSER_NUM = 131;	// @20121218 请求game在线人数
        public const Byte WP_MSG_ID_RESP_GAMEUSER_NUM = 132;	// @20121218 game在线人数


        public const Byte WP_MSG_ID_MATCH_RANK_REQ = 133;	// 比赛排名请求
        public const Byte WP_MSG_ID_MATCH_RANK_LIST = 134;	// 比赛排名列表
        public const Byte WP_MSG_ID_CHANGEPSW = 135;	//修改游戏密码
        public const Byte WP_MSG_ID_CHANGEPSW_RES = 136;   //修改游戏密码返回

        //mail system
        public const Byte WP_MSG_ID_MAIL_REQ = 137;	//邮件请求
        public const Byte WP_MSG_ID_MAIL_RESP = 138;   //邮件返回

        //图片下载类
        public const Byte WP_MSG_ID_REQ_PICTURE = 139;	//图片请求
        public const Byte WP_MSG_ID_RESP_PICTURE = 140;	//图片返回
        //服务器列表广播的命令字
        public const Byte WP_MSG_ID_TABLE_RANGE_NAME_LIST = 143;	//服务器列表广播的命令字
        //用户登录大厅获取自身信息的扩展
        public const Byte WP_MSG_ID_GS_USERS_REQ = 141;	//用户登录大厅请求获取自身信息的扩展
        public const Byte WP_MSG_ID_GS_USERS_RESP = 142;	//用户登录大厅请求获取自身信息的扩展响应
        public const Byte WP_MSG_ID_SERVER_CUT = 144;	//服务器下线通知 

        public const Byte WP_MSG_ID_HEART_RATE = 145;	//服务器心跳设置 
        public const Byte WP_MSG_ID_CLIENT_ROOM_INDEX = 146;	//设置房间对应的客户端号 
        public const Byte WP_MSG_ID_UPDATE_ROOMSTATE = 147;	//通知wps房间已经关闭 

        public const Byte WP_MSG_ID_HALL_GSLOGINMSG = 150;	//发送给玩家具体的地址信息 	
        public const Byte WP_MSG_ID_USERDATA_EX_REQ = 151;	//用户扩展信息

        public const Byte WP_MSG_ID_USERDATA_EX_RESP = 152;	//用户扩展信息

        public const Byte WP_MSG_ID_CHANGE_LOGO_REQ = 153;	//修改证章
        public const Byte WP_MSG_ID_CHANGE_LOGO_RESP = 154;	//修改证章返回

        public const Byte WP_MSG_ID_PERFECT_AWARDINFO_REQ = 155;	//零花钱信息请求
        public const Byte WP_MSG_ID_PERFECT_AWARDINFO_RESP = 156;	//零花钱信息返回

        public const Byte WP_MSG_ID_MATCH_SERVER_LIST_REQ = 157;	//请求比赛服务器列表

        public const Byte WP_MSG_ID_HEART_RATE_EX = 158;	//扩展服务器心跳设置

        public const Byte WP_MSG_ID_BROADCASTEXTRA_MESSAGE = 159;	//广播消息（扩展版本）

        public const Byte WP_MSG_ID_REQ_LOGINPRISEINFO = 160;  //请求登录礼包信息
        public const Byte WP_MSG_ID_RESP_LOGINPRISEINFO = 161; //登录礼包信息返回

        public const Byte WP_MSG_ID_GAMEBEGIN_RESP = 162;	//GameServer返回服务器开始游戏的消息

        public const Byte WP_MSG_ID_CLICKWEALTHBOX = 163;	//玩家点击财神宝箱
        public const Byte WP_MSG_ID_WEALTHBOX_RESP = 164;	//财神宝箱回应

        public const Byte WP_MSG_ID_LUCKYCOIN_CONFIG = 165;	//幸运币配置通知
        public const Byte WP_MSG_ID_LUCKY_OPENTIME_LIST = 166;	//开奖时间列表通知
        public const Byte WP_MSG_ID_LUCKY_TABLEINDEX_LIST = 167;	//桌子列表通知
        public const Byte WP_MSG_ID_LUCKY_PRISE_LIST = 168;	//奖品列表通知
        public const Byte WP_MSG_ID_LUCKY_ORDER_REQ = 169;	//下单请求
        public const Byte WP_MSG_ID_LUCKY_ORDER_RES = 170;	//下单返回
        public const Byte WP_MSG_ID_LUCKY_BUY_RESP = 171;	//下单后通知玩家具体信息
        public const Byte WP_MSG_ID_LUCKY_SET_AUTOBUY_REQ = 172;	//设置自动投注请求
        public const Byte WP_MSG_ID_LUCKY_SET_AUTOBUY_RESP = 173;	//设置自动投注返回
        public const Byte WP_MSG_ID_LUCKY_USER_STATUS = 174;	//附近玩家是否使用幸运币
        public const Byte WP_MSG_ID_LUCKY_EXCHANGEPRISE_RES = 175;	//兑换奖励信息
        public const Byte WP_MSG_ID_LUCKY_ISOPEN = 176;	//判断当前时间是否开奖

        public const Byte WP_MSG_ID_ITEM_CONFIG_INFO = 177;// 背包道具配置信息广播
        public const Byte WP_MSG_ID_ITEMEFFECT_CONFIG_INFO = 178;	// 使用道具特效配置广播
        public const Byte WP_MSG_ID_USER_ITEM_REQ = 179;	// 请求玩家道具信息
        public const Byte WP_MSG_ID_USER_ITEM_RESP = 180;	// 回应玩家道具信息
        public const Byte WP_MSG_ID_USER_EFFECT_LIST = 181;	// 玩家桌子上当前所有道具特效信息
        public const Byte WP_MSG_ID_USE_ITEM_REQ = 182;	// 使用道具请求
        public const Byte WP_MSG_ID_USE_ITEM_RESP = 183;	// 使用道具响应
        public const Byte WP_MSG_ID_SAY_ICON_REQ = 184;	// 发送互动表情请求
        public const Byte WP_MSG_ID_SAY_ICON_RESP = 185;	// 发送互动表情响应
        public const Byte WP_MSG_ID_SAY_ICON = 186;	// 对方玩家已发送互动表情
        public const Byte WP_MSG_ID_ITEM_KICK_USER_REQ = 187;	// 铲除请求
        public const Byte WP_MSG_ID_ITEM_KICK_USER_RESP = 188;	// 铲除响应
        public const Byte WP_MSG_ID_ITEM_ACTION_RESP = 189;	// 玩家操作道具信息

        public const Byte WP_MSG_ID_HALL_USERLEFTROOM_EX = 190;	// 用户离开了房间或观察室

        public const Byte WP_MSG_ID_SERVER_TIME = 191;			// 请求服务器时间
        public const Byte WP_MSG_ID_SERVER_TIME_RESP = 192;	// 响应服务器时间
        public const Byte WP_MSG_ID_USER_EFFECT_LIST_REQ = 193;	// 进入服务器时请求玩家当前特效信息
        public const Byte WP_MSG_ID_USE_ITEM_STR_REQ = 194;	// 使用道具请求扩展

        public const Byte WP_MSG_ID_TABLE_SETTING_LIST = 195;  //台桌级别配置列表

        public const Byte WP_MSG_ID_TABLELOCK_CONFIG = 196;	// 台桌锁配置
        public const Byte WP_MSG_ID_VIP_LEVEL_LIST = 197;	// VIP级别列表
        public const Byte WP_MSG_ID_HALL_ALLOWWATCHER = 198;  //是否允许观战
        /// <summary>
        /// The values jump from 198 to 202 here; 199 to 201 are not assigned in this class.
        /// </summary>
        public const Byte WP_MSG_ID_CLIENT_TRIGGER = 202;  //客户端触发请求新任务,禁止客户端发送


        //任务功能消息段
        public const Byte WP_MSG_ID_ACTIVITYEX_REQ = 203;	//任务活动详细信息请求
        public const Byte WP_MSG_ID_ACTIVITY_REQ = 204;	//任务活动简略信息请求
        public const Byte WP_MSG_ID_ACTIVITY_RESP = 205;   //任务活动简略信息回应

        public const Byte WP_MSG_ID_TASK_SINGLE_REQ = 206; //任务单个请求
        public const Byte WP_MSG_ID_TASK_SINGLE_RESP = 207;    //任务单个简略信息回应

        public const Byte WP_MSG_ID_TASK_ANTETYPE_REQ = 208;    //任务单个请求
        public const Byte WP_MSG_ID_TASK_ANTETYPE_RESP = 209;  //任务单个详细简略信息回应

        public const Byte WP_MSG_ID_TASK_PRISEINFO_REQ = 210;   //获取任务奖励请求
        public const Byte WP_MSG_ID_TASK_PRISEINFO_RESP = 211; //获取任务奖励回应

        public const Byte WP_MSG_ID_TASK_USERINFO_REQ = 212;   //玩家个人信息请求
        public const Byte WP_MSG_ID_TASK_USERINFO_RESP = 213;  //玩家个人信息回应

        public const Byte WP_MSG_ID_TASK_NOTICE_STATE = 214;   //通知客户端任务状态

        public const Byte WP_MSG_ID_LUCKY_TABLEFACTOR_LIST = 215;   //桌子上底注与扣费比例列表
        public const Byte WP_MSG_ID_TASK_FETCHPRISE_RESP = 216;   //领取任务奖励后返回

        public const Byte WP_MSG_ID_TASK_REWARD_REQ = 217; // 获取任务奖励生成请求
        public const Byte WP_MSG_ID_TASK_REWARD_RESP = 218; // 获取任务奖励生成回应

        public const Byte WP_MSG_ID_TASK_INFOEX_RESP = 219; // 任务详细信息回应，新加比例用

        public const Byte WP_MSG_ID_LUCKYCOIN_CONFIG_2 = 220;	//幸运币配置通知

        public const Byte WP_MSG_ID_TASK_REWARD_UPDATE = 221;   //有任务奖励可以领取通知，广播消息，为未登陆手机玩家使用

        public const Byte WP_MSG_ID_TASK_REWARD_ICONURL = 223;  //带有URL的奖励图片地址下发

        public const Byte WP_MSG_ID_HALL_QUEUE_JION = 224;				//加入排队
        public const Byte WP_MSG_ID_HALL_QUEUE_JOIN_RESP = 225;        //加入排队返回
        public const Byte WP_MSG_ID_HALL_QUEUE_INFO = 226;				//排队状态信息
        public const Byte WP_MSG_ID_HALL_QUEUE_CONFIRM_REQ = 227;				//排队确定
        public const Byte WP_MSG_ID_HALL_QUEUE_CONFIRM = 228;				//排队确认回应
        public const Byte WP_MSG_ID_ENTER_FINAL_MATCH = 229;	//进入决赛请求
        public const Byte WP_MSG_ID_CONFIGVERSION_REQ = 230;	//请求各个配置文件的版本号
        /// <summary>
        /// Values 233 and 234 come before 231 and 232, so the list is out of order here as well.
        /// </summary>
        public const Byte WP_MSG_ID_GS_MSG_JSON_RESP = 233;			// GS响应JSON格式消息
        public const Byte WP_MSG_ID_GS_MSG_JSON_REQ = 234;				// 请求JSON格式消息

        public const Byte WP_MSG_ID_HALL_HINT_MSG_EX_CONFIRM = 231;	//用于确认消息是否已经收到，另外历史消息也可以请求
        public const Byte WP_MSG_ID_PROP_CONFIG_REQ = 232;	//请求道具配置
        public const Byte WP_MSG_ID_SHOP_CONFIG_INFO = 235;	//商城配置信息

        public const Byte WP_MSG_ID_VIP_CONFIG_REQ = 236; // VIP配置请求
        public const Byte WP_MSG_ID_VIP_CONFIG_CLASSRIGHT_INFO = 237;// VIP配置等级权利信息
        public const Byte WP_MSG_ID_VIP_CONFIG_RIGHT_INFO = 238; // VIP配置权利信息
        public const Byte WP_MSG_ID_VIP_CONFIG_CARD_INFO = 239;// VIP配置卡片信息

        public const Byte WP_MSG_ID_SHOP_BUY_REQ = 240;//请求购买
        public const Byte WP_MSG_ID_SHOP_BUY_RESP = 241;//请求购买

        public const Byte WP_MSG_ID_GS_HALL_FIND_SEAT_REQ = 242;  // GS大厅快速开局请求
        public const Byte WP_MSG_ID_GS_HALL_FIND_SEAT_RESP = 243;	// GS大厅快速开局响应

        public const Byte WP_MSG_ID_MSG_JSON_NEW_MATCH_INFO = 244; // 新比赛需要添加的信息
        public const Byte WP_MSG_ID_GS_HALL_NEW_MATCH_INFO_RESP = 245;	// 新比赛推送信息，可能就是本局奖励信息、刷新当前比赛题目信息、淘汰等等。

        public const Byte WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_REQ = 247;// 用户请求金条返现情况
        public const Byte WP_MSG_ID_USER_GOLDINGOTSBACK_STAT_RESP = 248;// 返回用户金条返现统计
        public const Byte WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_REQ = 249;// 用户请求金条返现领取
        public const Byte WP_MSG_ID_USER_PICKUP_GOLDINGOTSBACK_RESP = 250;// 回应用户金条返现领取结果

        public const Byte WP_MSG_ID_VIP_MODIFY_NICKNAME_REQ = 251; //VIP修改昵称请求
        public const Byte WP_MSG_ID_VIP_MODIFY_NICKNAME_RESP = 252; //回应VIP修改昵称请求

        public const Byte WP_MSG_ID_USER_DASHIFENG_UPDATE = 253; //推送用户大尸UpdateInfo

        /// <summary>
        /// 254 is the highest ID assigned. After it only 255 remains in the Byte range, so more IDs
        /// must use 255 or one of the unassigned gaps.
        /// </summary>
        public const Byte WP_MSG_ID_SHOP_BUY_WITH_STR_REQ = 254;    // 购买请求的扩展消息
    }

    /// <summary>
    /// 查询在线人数使用，在文档中是使用列表包协议，但是此协议固定为1020
    /// 长度会导致协议解包失败，所以复制该结构，进行定义，时委屈了 ~/(≧▽≦)
    ///</summary>
    public class NetMsg_List<T>:BasePacker
    {
        /// <summary>
        /// The three sizes are linked: MAX_DATA_SIZE = 1024 - 8 = 1016 bytes of item data at most.
        /// </summary>
        const int MAX_PKG_SIZE = 1024;
        const int NO_DATA_SIZE = 8;
        const int MAX_DATA_SIZE = MAX_PKG_SIZE - NO_DATA_SIZE;

        /// <summary>
        /// The largest body this class reads: 2 bytes of m_itemNum, 2 of m_itemSize and the
        /// 1016-byte data area, 2 + 2 + 1016 = 1020.
        /// </summary>
        public const int _SIZE = 1020;

        /// <summary>
        /// Both counts are signed 16-bit values, so a negative number can arrive from the wire;
        /// unpackMsgBody rejects it.
        /// </summary>
        public short m_itemNum;
        public short m_itemSize;
        /// <summary>
        /// Sized to the largest accepted payload so any dataLen that passes the check fits. Each
        /// instance allocates its own 1016 bytes.
        /// </summary>
        public Byte[] m_data = new Byte[MAX_DATA_SIZE];

        /// <summary>
        /// Reads the item count, then the item size, then count times size bytes into m_data. The
        /// check between those steps must stay before the data read, so a bad header throws
        /// FormatException before any payload is touched.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref m_itemNum);
            unpackField(ref m_itemSize);
            // Both shorts widen to int before multiplying, so even 32767 * 32767 = 1073676289 fits
            // without overflow. Example: 10 items of 100 bytes give dataLen 1000.
            int dataLen = m_itemNum * m_itemSize;
            // Example: 10 items of 101 bytes give 1010 and pass, but 10 items of 102 bytes give
            // 1020, which is over 1016 and throws. A negative count or size also throws. Zero for
            // either gives dataLen 0 and requests no payload.
            if (m_itemNum < 0 || m_itemSize < 0 || dataLen > MAX_DATA_SIZE)
            {
                throw new FormatException(string.Format("invalid list data: itemNum={0}, itemSize={1}", m_itemNum, m_itemSize));
            }
            // Only dataLen bytes are requested, and this method does not clear the rest of m_data.
            unpackField(m_data, dataLen);
        }

        /// <summary>
        /// Rebuilt from m_data and m_itemNum on every read. ItemsHelper.GetItems receives only the
        /// buffer and the item count; m_itemSize is not passed.
        /// </summary>
        public List<T> Items
        {
            get { return ItemsHelper.GetItems<T>(m_data, m_itemNum); }
        }

        public override string ToString()
        {
            return string.Format("{0} : itemNum={1}, itemSize={2}", base.ToString(), m_itemNum, m_itemSize);
        }   
    }

	/// <summary>
	/// 绑定手机请求
	/// </summary>
    public class WPServer_Bind_Mobile_Req : BasePacker
    {
        /// <summary>
        /// Matches packMsgBody: 1 byte op + 4 bytes user ID + three 16-byte strings = 53.
        /// </summary>
        public const int _SIZE = 53;
        public Byte byOP;							//操作
        public UInt32 dwUserId;						//用户ID
        public Byte[] strMobile = new Byte[16];		//手机号
        public Byte[] strOldMobile = new Byte[16];	//旧手机号
        public Byte[] strVerifyCode = new Byte[16];	//验证码

        /// <summary>
        /// The setter writes UTF-8 bytes from offset 0 and does not clear the rest of the array.
        /// Array.CopyTo throws ArgumentException if the encoded value is longer than 16 bytes.
        /// OldMobileNumber and VerifyCode behave the same way.
        /// </summary>
        public string MobileNumber
        {
            get { return Utils.Utf8BytesToUtf8String(strMobile); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strMobile, 0); }
        }
        public string OldMobileNumber
        {
            get { return Utils.Utf8BytesToUtf8String(strOldMobile); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strOldMobile, 0); }
        }
        public string VerifyCode
        {
            get { return Utils.Utf8BytesToUtf8String(strVerifyCode); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(strVerifyCode, 0); }
        }
        /// <summary>
        /// A plain cast of the raw byte, so a value with no matching EM_BIND_TYPE member still
        /// converts and shows as a number.
        /// </summary>
        public EM_BIND_TYPE OperationType { get { return (EM_BIND_TYPE)byOP; } }


        /// <summary>
        /// 绑定手机请求
        /// </summary>
        /// <param name="op">0 获取验证码(已绑定设置strOldMobile)  1 设置绑定手机(已绑定设置strOldMobile) 2 更改绑定手机  3 清除手机绑定</param>
        /// <param name="userId">用户Id</param>
        /// <param name="strMobile">手机号码</param>
        /// <param name="strMobileOld">旧手机号，更改手机绑定时，或绑定验证时使用</param>
        /// <param name="strVerifyCode">短信验证码</param>
        public WPServer_Bind_Mobile_Req(Byte op,UInt32 userId,string strMobile,string strMobileOld,string strVerifyCode)
        {
            this.byOP = op;
            this.dwUserId = userId;
            this.MobileNumber = strMobile;
            this.OldMobileNumber = strMobileOld;
            this.VerifyCode = strVerifyCode;
        }

        /// <summary>
        /// This order is the wire layout: op, user ID, new mobile, old mobile, verify code. The
        /// reply carries the two numbers the other way round, old before new.
        /// </summary>
        protected override void packMsgBody()
        {
            this.packField(this.byOP);
            this.packField(this.dwUserId);
            this.packField(this.strMobile);
            this.packField(this.strOldMobile);
            this.packField(this.strVerifyCode);
        }

        public override string ToString()
        {
            return string.Format("{0}: userId={1}, op={2}({3}), mobile=old-{4} / new-{5}, verifyCode={6}", 
                base.ToString(),
                this.dwUserId,
                this.byOP,
                this.OperationType,
                this.OldMobileNumber,
                this.MobileNumber,
                this.VerifyCode);
        }
    }

    /// <summary>
	/// 绑定手机返回
	/// </summary>
    public class WPServer_Bind_Mobile_Resp : BasePacker
    {
        /// <summary>
        /// Matches unpackMsgBody: 1 + 4 + 1 + 1 + 16 + 16 + 128 = 167 bytes.
        /// </summary>
        public const int _SIZE = 167;
        public Byte bSuccess;						//是否成功
        public UInt32 dwUserId;						//用户ID
        public Byte byOP;							//操作
        public Byte bIsBound;						//用户账号是否绑定手机
        public Byte[] strOldMobile = new Byte[16];	//旧手机号
        public Byte[] strMobile = new Byte[16];		//手机号
        public Byte[] szResultInfo = new Byte[128];	//结果

        /// <summary>
        /// Each getter decodes its byte array again on every call.
        /// </summary>
        public string MobileNumber{ get { return Utils.Utf8BytesToUtf8String(strMobile); } }	//手机号
        public string OldMobileNumber{ get { return Utils.Utf8BytesToUtf8String(strOldMobile); } }//旧手机号
        public string ResultInfo{ get { return Utils.Utf8BytesToUtf8String(szResultInfo); } }	//结果
        public EM_BIND_TYPE OperationType { get { return (EM_BIND_TYPE)byOP; } }
        /// <summary>
        /// Any nonzero byte counts as true, not only 1.
        /// </summary>
        public bool Success { get { return bSuccess != 0; } }					    //是否成功
        public bool Bound { get { return bIsBound != 0; } }						    //用户账号是否绑定手机

        /// <summary>
        /// Leaves every field zeroed until unpackMsgBody fills them.
        /// </summary>
        public WPServer_Bind_Mobile_Resp() { }
        /// <summary>
        /// Builds a reply locally instead of from the wire. On success, a fixed text meaning
        /// "verification code obtained" is stored instead of failInfo; otherwise failInfo is
        /// stored. dwUserId, byOP and bIsBound stay 0, and text longer than 128 UTF-8 bytes makes
        /// CopyTo throw.
        /// </summary>
        public WPServer_Bind_Mobile_Resp(string failInfo, bool success = false)
        {
            this.bSuccess = (Byte)(success ? 1 : 0);
            Utils.Utf8StringToUtf8Bytes((success ? "获取验证码成功" : failInfo)).CopyTo(this.szResultInfo, 0);
        }

        /// <summary>
        /// Reads in wire order: success flag, user ID, op, bound flag, old mobile, new mobile,
        /// result text. Old comes before new here, the reverse of the request's layout.
        /// </summary>
        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.bSuccess);
            this.unpackField(ref this.dwUserId);
            this.unpackField(ref this.byOP);
            this.unpackField(ref this.bIsBound);
            this.unpackField(this.strOldMobile);
            this.unpackField(this.strMobile);
            this.unpackField(this.szResultInfo);
        }

        /// <summary>
        /// Prints each flag both as its raw byte and as the derived value, e.g. ok=1(True).
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: ok={1}({2}), userId={3}, op={4}({5}), isBound={6}({7}), mobile=old-{8} / new-{9}, info={10}",
            base.ToString(),
            this.bSuccess, Success,
            this.dwUserId,
            this.byOP, OperationType,
            this.bIsBound, Bound,
            this.OldMobileNumber,
            this.MobileNumber,
            this.ResultInfo);
        }
    }



    /// <summary>
    /// 绑定MAC(机器码)请求
    /// </summary>
    public class WPServer_Bind_Mac_Req : BasePacker
    {
        /// <summary>
        /// Matches packMsgBody: 33-byte machine number + 4-byte user ID + 33-byte password + 1-byte
        /// flag = 71.
        /// </summary>
        public const int _SIZE = 71;
        /// <summary>
        /// No helper in this class fills this array, so the caller writes the machine-number bytes
        /// into it directly before packing.
        /// </summary>
        public Byte[] szMachineNumber = new Byte[33];	//机器密码
        public UInt32 dwUserId;							//用户ID
        public Byte[] szPwd = new Byte[33];				//密码
        public Byte bIsBind;							//是否绑定

        public WPServer_Bind_Mac_Req() { }

        /// <summary>
        /// Fills szPwd from a password. With isEncode false, the text is lowercased, passed to
        /// MD5Helper.GetMD5Str and that result is stored; with isEncode true, the given string is
        /// only lowercased and stored. A null psw throws NullReferenceException from ToLower, and
        /// encoded text over 33 bytes makes CopyTo throw.
        /// </summary>
        public void CopyToszPwd(string psw, bool isEncode)
        {
            if (!isEncode)
            {
                // Lowercasing before hashing means "Abc" and "abc" store the same bytes.
                Utils.Utf8StringToUtf8Bytes(MD5Helper.GetMD5Str(psw.ToLower())).CopyTo(szPwd, 0);
            }
            else
            {
                // An already encoded value is still lowercased, so one given in upper case is
                // stored in lower case.
                Utils.Utf8StringToUtf8Bytes(psw.ToLower()).CopyTo(szPwd, 0);
            }
        }

        /// <summary>
        /// Wire order is machine number, user ID, password, bind flag; the class defines no
        /// unpackMsgBody.
        /// </summary>
        protected override void packMsgBody()
        {
            this.packField(this.szMachineNumber);
            this.packField(this.dwUserId);
            this.packField(this.szPwd);
            this.packField(this.bIsBind);
        }
    }
}
