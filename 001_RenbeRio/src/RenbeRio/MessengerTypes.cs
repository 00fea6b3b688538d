/*
 * Declares the shared callback delegate shapes and the NotifyType enum naming the notifications a
 * view can receive. A NotifyType travels with an object payload into IView.UpdateView, and
 * AddNotifyHandler ties a NotifyType to a NotifyHandler<T> for that payload's type. The enum
 * numbers its first members implicitly from zero in declaration order and writes numbers out from
 * GET_MAIL_LIST on, so where a member is declared fixes its value.
 */
using System;
namespace RenbeRio
{
    /// <summary>
    /// Handler shape for an incoming network message, delivered as a single Eldeto.Common.MsgItem.
    /// </summary>
    public delegate void CB_ON_NET_MSG(Eldeto.Common.MsgItem item);
    /// <summary>
    /// Callback and its generic forms share one name and differ only by type-parameter count, so C#
    /// treats Callback&lt;T&gt;, Callback&lt;T, U&gt; and Callback&lt;T, U, V&gt; as separate
    /// delegate types taking one, two or three arguments.
    /// </summary>
    public delegate void Callback();
    public delegate void Callback<T>(T arg1);
    public delegate void Callback<T, U>(T arg1, U arg2);
    public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
    /// <summary>
    /// Hands over a value as object together with a Type, so the receiver can inspect or cast it
    /// without a generic parameter.
    /// </summary>
    public delegate void CallbackGame(object obj, Type type);

    /// <summary>
    /// The implicit run from INIT_VIEW to BIND_PHONE counts 0 to 158 in declaration order, and
    /// GET_MAIL_LIST continues it with an explicit 159, leaving no gap or overlap between the two
    /// styles.
    /// </summary>
    public enum NotifyType
    {
        /// <summary>
        /// Being 0, INIT_VIEW is also the value of default(NotifyType) and of any NotifyType field
        /// never assigned.
        /// </summary>
        INIT_VIEW,
        LOGIN_RESULT,
        LOGIN_TIMEOUT,  //登录超时
        REGISTER_RESULT,
        VERIFY_ACCOUNT_RESULT,
        MODIFY_PASSWORD_RESULT,
        BIND_MOBILEPHONE_RESULT,
        RETRIEVE_PASSWORD_RESULT,
        FETCH_AUTHENTICATIONCODE_RESULT,
        FETCH_AUTHENTICATIONCODE_BYACCOUNT_RESULT,
        NETWORK_ERROR,
        GSLOGIN_MSG,

        HINT_MSG_EX,
        HINT_MSG,
        //旁路由方案执行先掉线后掉线结果通知
        SERVER_CUT,

        /// <summary>
        /// Example of the implicit count: INIT_VIEW through GSLOGIN_MSG are 0 to 11, HINT_MSG_EX
        /// and HINT_MSG are 12 and 13, SERVER_CUT is 14, so TASK_ERROR is 15; comments and blank
        /// lines never add to the count.
        /// </summary>
        TASK_ERROR,
        TASK_CONNECT_ERROR,
        OnUserData22Return,
        UpdateMoney,
        SHOW_QUIT_NOTIFICATION,
        UPDATE_WEALTH,
        MODIFY_NICKNAME_RESULT,
        MODIFY_USERHEAD_RESULT,
        MODIFY_USERHEAD_LOCAL_RESULT,
        MODIFY_ACCOUNT_RESULT,
        MODIFY_ACCOUNT_AND_PASSWORD_RESULT,
        INIT_USERINFO_VIEW,
        INIT_ACCOUNTINFO_VIEW,
        INIT_PROPSBAG_VIEW,
        CLOSE_USERINFO_ACCOUNTINFO_VIEW,
        BIND_ACCOUNT_RESULT,
        COMPLETE_USERINFO_RESULT,//绑定完善个人资料
        COMPLETE_USERINFO_SUCCESS,//完善个人资料成功
        ENTER_ROOM_TIMEOUT,//进入房间游戏超时
        ENTER_ROOM_SUCCESS,//进入房间游戏成功
        ENTER_ROOM_FAIL,//进入房间游戏失败
        HALL_UPDATE_SCORE,//从gamehallsvr通知过来的金币刷新
        HALL_UPDATE_USERINFO,//从gamehallsvr通知过来的用户信息刷新
        HALL_RECOVER,
        HALL_IN_OTHER_ROOM,
        CHARGE_COMPLETION,//充值完成
        UPDATE_CASH,// cash奖券刷新
        UPDATE_GOLDINGOT,// 金锭刷新

        REFRESH_SERVERROOM_USERS,// 刷新服务器下房间人数

        REDRAW_VIEW,//重新刷新自己

        HALL_GAME_CHECK, // 游戏文件校验更新

        SUCCOUR_RESP, //救助反馈
        REDPACKET_LIST_RESP, //红包列表数据
        GET_REDPACKET_REWARD_RESP,  // 获取红包奖励数据

        SDK_SHARE_SUCCESS,//分享成功

        BIND_MAC_RESP, // 绑定机器码返回

        GET_BIND_MAC_CODE_RESP, // 绑定机器码

        GET_BIND_PHONE_CODE_RESP, // 绑定手机验证码

        //-----------选桌-------------
        INIT_TABLES_VIEW,  // 选桌界面获取数据
        REFRESH_TABLES_VIEW,  // 刷新选桌界面
        ENTER_TABLE_TIMEOUT,  //进入桌游戏超时
        ENTER_TABLE_SUCCESS,  //进入桌游戏成功
        ENTER_TABLE_FAIL,  //进入桌游戏失败
        ENTER_TABLE_SECTION_TIMEOUT,  //进入桌游戏带局数指定 超时成功
        ENTER_TABLE_SECTION_SUCCESS,  //进入桌游戏带局数指定 成功
        ENTER_TABLE_SECTION_FAIL,  //进入桌游戏带局数指定 失败
        // 找座位
        TABLE_FIND_SEAT_FAIL,  // 找座位失败
        TABLE_FIND_SEAT_SUCCESS, // 找座位成功
        TABLE_FIND_SEAT_TIMEOUT, // 找座位超时
        // 更新View 标题按房间名称显示
        UPDATE_TABLE_VIEW_TITLE, // 房间头部
        // 队列房间
        TABLE_NEED_QUEUE, // 选房需要排队

        THIRD_LOGIN_GET_TEMPCODE, // 第三方登录取得临时码

        // 卡登录回复
        HALL_Loge_Pwd_Need,
        HALL_Loge_Pwd_Error,
        HALL_Loge_Fail_Tip,
        HALL_Loge_Need_Money,

        // 大厅消息中心
        UPDATE_MESSAGE_STATE, // 大厅消息中心
        UPDATE_SYSTEM_MESSAGE_LIST,  // 刷新系统消息
        UPDATE_BUNGLE_MESSAGE_LIST, // 刷新赠送记录
        SHOW_NOTICES,
        SHOW_SYSTEM_MAILS,
        SHOW_BUNGLE,
        SHOW_POP_EX,
        SHOW_POP_QUIT,
        USE_BUNGLE_RESULT,  // 抽奖券使用以后
        PUCKUP_MAIL_ATTACHMENT, // 提取附件成功
        PUCKUP_MAIL_ATTACHMENT_FAILED, // 提取附件失败
        SHOW_MAIL_PHONE_DIALOG, // 显示输入手机提示界面
        SHOW_MESSAGE_VIEW,        // 显示消息中心
        HAS_NEW_MAIL,       // 有新邮件
        MAIL_HAS_READ, // 消息或邮件已经阅读
        UPDATE_BUNGLE_COUNT, // 更新数据赠送记录页面
        TIP_NOTICE_INGAME, // 提示有新公告，打开消息中心

        // 切换画面通知
        BUNGLEVIEW_SHOW_UP, // 显示抽奖券
        BUNGLEVIEW_CLOSE, // 关闭抽奖券

        // 任务系统
        TASK_UPDATE_TASK_GOLD_LIST,
        TASK_FETCH_PRISE_SUCCESS,
        TASK_FETCH_PRISE_FAIL,
        TASK_UPDATE_STATE,
        TASK_RECEIVED,
        TASK_HAS_AWARD,
        TASK_THIRD_VIEW_CLOSE,
        TASK_NOTIFY_STATE,
        //商场
        SHOP_INIT,
        SHOP_UPDATE_COIN,
        SHOP_UPDATE_PROP,
        SHOP_BUY_RESULT,
        SHOP_BUY_PROPS_RESULT,
        SHOP_UI_LOAD,//开打购买ui
        SHOP_UI_CLOSE,
        SHOP_ORDER_SUCCESS,//下单成功
        SHOP_ORDER_FAIL,//下单失败

        SHOP_EXCHANGE_WEB_RESULT,

        UPDATE_NEW_VIP_INFO,  // 更新新vip信息


        SHOP_IOS_CLIENT_OKAY,
        SHOP_ANDROID_CLIENT_OKAY,

        //签到信息
        INIT_CHECKIN_VIEW,
        CHECK_IN_RESULT,
        GET_REWARD_RESULT,
        MAKEUP_CHECKIN_RESULT,
        UPDATE_CHECKIN_COUNT,
        CHECKIN_MAKEUP_JUDGE,
        CHECKIN_NOTIFY_TASKGOLD,
        CHECKIN_NOTIFY_CLOSE,

        //用户信息
        RENAME_RESULT,
        REAL_NAME_RESULT,

        INIT_ACTIVITY_VIEW,
        ACTIVITY_FIRST_CHARGE_TIP,//显示首冲提示
        Show_Activity_List,

        FETCH_CHARGE_FIRST_REWARD_RESULT,
        Activity_Notify_Charge_First,
        ACTIVITY_TIP_ICON_TO_HEAD,

        ACTIVITY_WEB_FAIL,
        ACTIVITY_WEB_RESULT,
        REFRESH_MAINTAB_ACTIVITY_REDPOINT, // 刷新活动红点
        REFRESH_ACTIVITY_REDPOINT_CACHE, // 刷新活动红点缓存
        REFRESH_MAINTAB_NEWS_REDPOINT, // 刷新新闻红点
        REFRESH_NEWS_REDPOINT_CACHE, // 刷新新闻红点缓存
        REFRESH_MAINVIEW_MAIL_REDPOINT, // 刷新邮件页签红点
        REFRESH_MAINVIEW_ACTIVITY_REDPOINT, // 刷新活动页签红点
        REFRESH_MAIL_READPOINT_CACHE, // 刷新邮件已读缓存
        DEL_INVALID_MAIL, // 删除无效的邮件

        GET_PUSH_MESSAGE, // 推送过来的数据

        // 新手礼包
        INIT_NEWBIE_GIFT_VIEW, //初始化新手礼包界面
        NEWBIE_REWARD_RESULT,  //领取金币的结果
        NEWBIE_NOTIFY_TASKGOLD, //提示金币可以领取
        NEWBIE_NOTIFY_CLOSE, //禁用任务图标 彻底关闭首界面红点


        //系统安全认证
        REAL_NAME_AUTHENTICATION_RESULT,

        // 保险箱
        INIT_SAFEBOX_VIEW,  // 初始化保险箱界面
        SAFEBOX_SET_PSW,  // 设置密码
        SAFEBOX_MODIFY_PSW, //修改密码
        SAFEBOX_SAVE_MONEY, //存钱
        SAFEBOX_AUTO_SAVE_MONEY, //存钱
        SAFEBOX_DRAW_MONEY,//取钱
        SAFEBOX_RESET_PSW,//忘记密码

        AUTO_SAVE, // 自动存入

        // 分享任务
        INIT_SHARE_TASK_VIEW,
        SHOW_SHARE_TASK_LIST, // 分享列表
        FETCH_SHARE_TASK_REWARD_RESULT, // 分享奖励
        SHARE_TASK_CAN_REWARD, // 可领取或已领取
        SHARE_NOTIFY_TASK_STATE,                  //服务器通知任务完成状态
        //评论任务
        COMMENT_NOTIFY_TASK_STATE, // 评论任务状态通知
        FETCH_COMMENT_TASK_REWARD_RESULT, // 领取评论任务奖励

        /// <summary>
        /// BIND_PHONE, at 158, is the last implicitly numbered member; adding an entry anywhere
        /// above it moves it and every later implicit member up by one, so BIND_PHONE would land on
        /// 159 and share that value with GET_MAIL_LIST.
        /// </summary>
        BIND_PHONE, // 绑定手机
        /// <summary>
        /// From here values are written out; a member added without one still gets the previous
        /// member's value plus one, so placing it before another explicit member can repeat that
        /// member's number.
        /// </summary>
        GET_MAIL_LIST = 159, // 获取邮件列表
        GET_MAIL_REWARD = 160, // 获取邮件奖励
        REFRESH_RED_POINT = 161, // 刷新红点

        SIGN_IN = 162, // 签到
        GET_VIP_DATA = 163, // 获取vip数据
        GET_AVATAR_FRAME_LIST = 164, // 获取换装列表数据
        CHANGE_AVATAR_FRAME = 165, // 换装
        REFRESH_AVATARFRAME_RED_POINT = 166, // 刷新换装红点状态

        RELOGIN_WITH_ACCOUNT_DIALOG = 167, // 重新登录带账户

        TWEENX_MOVE_IN = 168,
        TWEENX_MOVE_OUT = 169,
        PERMANENT_DATA = 170,
        ACCESS_HTTP = 171, // 获取任意URL数据
        FRAMEWORK_PHASE_WILL_CHANGE = 172,  // Framework 准备切换相位
        FROM_GAME_TO_HALL=173,  //main框架从其他游戏（等开奖中，捕鱼）退回到棋牌大厅（通知等待开奖刷新）
        NOTIFY_ALL_NO_PARAM=174,  //通知All非obj类型的通知
        SHOW_BUTTON_BAIREN=175,                 //显示白嫖结束
        /// <summary>
        /// COUNT and END both equal 176, making them aliases: NotifyType.COUNT == NotifyType.END is
        /// true, and turning 176 into text may print either name.
        /// </summary>
        COUNT = 176,
        END = 176, // 新增消息之后，把newcurtype变为这个值
        /// <summary>
        /// APPLICATION_QUIT and the members after it sit above COUNT and END, running from 177 up
        /// to ON_APPLICATION_PAUSE_FALSE at 191.
        /// </summary>
        APPLICATION_QUIT = 177, // 退出游戏

        BIND_WECHAT_STATE = 178, // 绑定微信账户信息
        BIND_WECHAT_RESP = 179, // 绑定微信账户信息
        GET_WECHAT_BIND_CODE_RESP = 180, // 绑定微信账户信息
        BIND_WECHAT_SUCCESS_UPDATE_BASE_INFO = 181, // 绑定微信账户成功通知UI更新基础信息
        GET_EXCHANGE_LIST = 182, // 获取兑换列表
        GET_EXCHANGE_ITEM_STOCK = 183, // 获取兑换物品库存
        GET_EXCHANGE_PRODUCT_RESULT = 184, // 获取兑换结果
        GET_EXCHANGE_RECORD = 185, // 获取兑换记录
        UPDATE_THIRD_AVATAR = 186, // 更新第三方头像
        NICK_NAME_RESULT = 187, // 修改昵称结果
        CAN_MODIFY_NAME_RESULT = 188, // 修改昵称条件不满足
        GET_RANK_RESP = 189, // 获取排行榜数据
        THIRD_ACCOUNT_CHANGED = 190, // 第三方账号已切换
        ON_APPLICATION_PAUSE_FALSE = 191, // 游戏重新回到前台
    }

    /// <summary>
    /// Generic handler form taken by IView.AddNotifyHandler&lt;T&gt;; T is the payload type a
    /// registration expects for its NotifyType.
    /// </summary>
    public delegate void NotifyHandler<T>(T obj);
    /// <summary>
    /// Same name without a type parameter: a separate delegate for handlers that take no argument.
    /// </summary>
    public delegate void NotifyHandler();
}
