namespace RenbeRio
{
    /// <summary>
    /// Members count up from WPM_ID_LOGIN_RET = 0, which is also default(NetMsgType). Position
    /// decides every value except the explicit 142, so reordering or inserting a member renumbers
    /// all implicit members after it.
    /// </summary>
    public enum NetMsgType
    {
        WPM_ID_LOGIN_RET,  // 登录返回
        WPM_ID_3RDPARTYDATA_COMMON,//返回第三方调用一般数据
        WPM_ID_3RDPARTYDATA_PROXY,//返回第三方调用 透传数据到代理数据
        WPM_ID_3RDPARTYDATA_SPECIAL,//返回第三方调用参赛直接获取特殊指令请求数据
        WPM_ID_ACTIVITY_RESP,
        WPM_ID_BIND_MOBILE_RESP,    // 绑定手机返回
        WPM_ID_BIND_MAC_RESP,       // 绑定机器码返回
        WPM_ID_BIND_MAX_GETCODE_RES,    // 绑定机器码获取验证码返回

        WPM_ID_BROADCASTEX_MESSAGE,  // 通用广播消息（位置可选）-- 反馈
        WPM_ID_BROADCAST_MESSAGE,//通用系统广播消息 -- 反馈
        WPM_ID_BROADCASTEXTRA_MESSAGE,//通用额外广播消息 -- 反馈 （圣诞活动广播）
        WPM_ID_CHANGEPSW_RES,    // 修改密码返回
        WPM_ID_CHANGE_LOGO_RESP,
        WPM_ID_CONFIGVERSION_RESP,  // 游戏文件版本号校验
        WPM_ID_ENTER_FINAL_MATCH, // 进入最终赛
        WPM_ID_HALL_SET_BONUS_POOL,                 //系统奖池(级别)
        WPM_ID_HALL_UPDATE_BONUS_POOL,              //更新系统奖池
        WPM_ID_LUCKY_TABLEINDEX_LIST,               //幸运礼卷桌子列表
        WPM_ID_LUCKY_OPENTIME_LIST,                 //幸运礼卷游戏开奖时间列表
        WPM_ID_GAMEBEGIN_RESP,  // 开始游戏返回
        WPM_ID_GAMECUSTOMERINFO_RES,//玩家玩游戏排班

        WPM_ID_GAMEFEE,

        WPM_ID_GETCHECKCODE_RES,    // 获取验证码返回
        WPM_ID_GETNEWPASSWORD_RES,  // 找回密码返回
        WPM_ID_GET_BINDINFO_RES_2,                  //获取绑定信息返回

        WPM_ID_GS_USERS_RESP,   // 房间游戏下所有用户同步返回


        WPM_ID_HALL_QUEUE_CONFIRM_REQ, // 结束排队
        WPM_ID_HALL_COMEINROOM_FAIL,    // 进入房间失败
        WPM_ID_HALL_COMEINROOM_FAIL21,    // 进入房间失败
        WPM_ID_HALL_PLAYINGROOM_LIST,   // 进入房间列表

        WPM_ID_HALL_CUTUSER_RETURN,  //  旁路由方案掉线返回服务器用户列表

        WPM_ID_HALL_FINDSEAT_RES,    // 自动找座返回

        WPM_ID_HALL_GAMEBEGIN,    // 游戏开始
        WPM_ID_HALL_GAMEEND,      // 游戏结束
        WPM_ID_HALL_WATCHUSERCOMINROOM,    // 观看游戏

        WPM_ID_HALL_GSLOGINMSG,     // 大厅告诉房间，消息登录信息
        WPM_ID_HALL_HINT_MSG,   // 消息
        WPM_ID_HALL_HINT_MSG_EX,    // 消息
        WPM_ID_HALL_LOGIN_RET,      // 登录返回
        WPM_ID_HALL_PORPERTYEX,             //游戏中获取道具		
        WPM_ID_HALL_QUEUE_INFO,     // 队列信息
        WPM_ID_HALL_QUEUE_JOIN_RESP, // 队列信息
        WPM_ID_HALL_SERVERINFO21,   // 房间列表

        WPM_ID_HALL_TABLEUSER_EX, // 桌子上所有人
        WPM_ID_HALL_UPDATEEMONEY,   // 更新本用户金钱
        WPM_ID_HALL_UPDATESPECIAL,  // 更新特殊数值
        WPM_ID_HALL_USERCOMEINROOM,     // 用户进入房间

        WPM_ID_HALL_USERCOMEINROOM_PSW,     // 带密码的用户进入房间（密码房使用）
        WPM_ID_HALL_USERCOMEINROOM_EX, // 用户进入房间 带封禁时间

        WPM_ID_HALL_USERDATA22,     // 返回用户信息
        WPM_ID_HALL_USERLEFT,       // 用户离开
        WPM_ID_HALL_USERLEFTROOM,   // 用户离开房间
        WPM_ID_HALL_USERLEFTROOM_EX,    // 用户离开房间 带封禁时间
        WPM_ID_HALL_USERREADY,      // 用户准备状态
        WPM_ID_HALL_USER_CUTGAMESERVER_RET,     // 用户切换房间结果
        WPM_ID_HALL_YOULEFTROOM,    // 我离开房间
        WPM_ID_HALL_YOULEFTROOM_SCORE,  // 我离开房间（带分数）
        WPM_ID_HALL_YOURGAMEDATA22,     // 返回我的游戏信息
        WPM_ID_LUCKYCOIN_ISOPEN,    // 返回幸运币开关
        WPM_ID_ITEMEFFECT_CONFIG_INFO,      //道具效果配置下载
        WPM_ID_ITEM_ACTION_RESP,    // 道具使用返回
        WPM_ID_ITEM_CONFIG_INFO,    // 道具配置下载
        WPM_ID_ITEM_KICK_USER_RESP,    // 道具卡踢人返回
        //道具
        WPM_ID_MAIL_RESP,   // 邮箱消息返回
        WPM_ID_MATCH_RANK_LIST, // 比赛排名
        WPM_ID_MOBILE_BIND_USERID, // 手机绑定的用户ID
        WPM_ID_MODIFY_INFO_RES,     // 修改信息返回
        WPM_ID_NOTICE_RESP, // 获取公告通知返回
        WPM_ID_ONLINEFEE,       // 在线计费返回
        WPM_ID_PERFECT_AWARDINFO_RESP,
        WPM_ID_PROP_CONFIG_INFO,      // 配置下载道具
        WPM_ID_PROXY_MESSAGE,   // 代理通用消息
        WPM_ID_PSWCHANGE_RESP,  // 密码修改通知
        WPM_ID_LUCKY_PRISE_LIST,  // 幸运礼卷奖品列表
        WPM_ID_RESP_EXTRAINFO,          //排位赛累计积分信息
        WPM_ID_RESP_GAMEUSER_NUM,   // 房间游戏人数返回
        WPM_ID_RESP_LOGINPRISEINFO, //登录奖领奖信息
        WPM_ID_RESP_PICTURE,
        WPM_ID_LUCKY_ORDER_RES,     //幸运礼卷订单返回
        WPM_ID_RES_JETTONMONEY,     // 配置下载
        WPM_ID_ROOM_USERCHAT,   // 房间聊天
        WPM_ID_SAY_ACTION,  // 房间动作
        WPM_ID_SAY_ACTION_RESP, // 服务器返回房间动作
        WPM_ID_SAY_ICON,  // 房间表情
        WPM_ID_SAY_ICON_RESP, // 服务器返回房间表情
        WPM_ID_SERVER_CUT, //服务器关闭
        WPM_ID_SERVER_TIME_RESP, // 服务器时间
        WPM_ID_SHOP_BUY_RESP, // 商店购买返回
        WPM_ID_SHOP_CONFIG_INFO, //道具商店配置下载
        WPM_ID_LUCKY_SET_AUTOBUY_RESP, //幸运礼卷开奖，开关是否自动买卷
        WPM_ID_LUCKY_BUY_RESP,        //幸运礼卷买卷
        WPM_ID_LUCKY_USER_STATUS,   //幸运礼卷服务器通知玩家
        WPM_ID_LUCKY_EXCHANGEPRISE_RES, //兑换奖品
        WPM_ID_TASK_ANTETYPE_RESP, // 任务：类型
        WPM_ID_TASK_INFOEX_RESP, // 任务info
        WPM_ID_TASK_FETCHPRISE_RESP, // 任务领取
        WPM_ID_TASK_NOTICE_STATE, // 任务状态
        WPM_ID_TASK_PRISEINFO_RESP, // 任务奖励信息
        WPM_ID_TASK_REWARD_ICONURL, // 任务奖励icon的url
        WPM_ID_LUCKYCOIN_CONFIG_2,                  // 幸运卷配置
        WPM_ID_TASK_REWARD_RESP, // 任务奖励上四个返回
        WPM_ID_TASK_REWARD_UPDATE, // 任务奖励更新
        WPM_ID_TASK_SINGLE_RESP, // 单任务
        WPM_ID_TASK_USERINFO_RESP, // 用户任务奖金
        WPM_ID_USERDATA_EX_RESP, // 返回用户信息
        WPM_ID_USER_COMMONINFO_RES, // 获取用户通用信息
        WPM_ID_USER_DASHIFENG_UPDATE,   // 大师分更新
        WPM_ID_USER_EFFECT_LIST, //玩家魅力值信息
        WPM_ID_USER_GOLDINGOTSBACK_STAT_RESP, //玩家游戏中领取返还金锭信息
        WPM_ID_USER_ITEM_RESP, //玩家道具	
        WPM_ID_USER_PICKUP_GOLDINGOTSBACK_RESP, //玩家领取返回金锭结果
        WPM_ID_USE_ITEM_RESP, // 道具使用返回
        WPM_ID_VIP_CONFIG_CARD_INFO, // vip月卡
        WPM_ID_VIP_CONFIG_CLASSRIGHT_INFO, // vip等级权限
        WPM_ID_VIP_CONFIG_RIGHT_INFO, // vip权限
        WPM_ID_VIP_MODIFY_NICKNAME_RESP, // vip昵称修改
        WPM_ID_VIP_UPDATE, // VIP信息
        WPM_ID_WEALTHBOX_RESP, // 财富宝箱返回

        WRM_ID_MOBILE_CHECKCODE_RESP,   // 手机验证码
        WRM_ID_VERIFICATIONACCOUNT_RESP,  // 账户校验返回
        WRM_ID_REG_RESP,    // 注册返回

        // 锁桌
        WRM_HALL_LOCK_ROOM,    // 锁桌

        WPM2_ID_RANK_TREASURE_RESP, // 财富榜
        WPM2_ID_RANK_GRADE_RESP, // 天梯榜
        WPM2_ID_GET_LOGIN_INFO_RESP, // 登录反馈
        WPM2_ID_MAC_BIND_RESP, // 机器码绑定反馈
        WPM2_ID_MODIFY_INFO_RESP, // 修改个人信息反馈
        WPM2_ID_NEW_BIND_MOBILE_RESP, // 新版本绑定手机
        WPM2_ID_MOBILE_RESET_PSW_RESP, // 手机找回密码
        WPM2_ID_GAME_PERIPHERALINFO_RESP, // 动态加载游戏周边信息
        WPM2_ID_GAME_CHECK_COMMON_VERSION_RESP, //游戏下载：通用文件比对
        WPM2_ID_UPDATETALLY, //更新计数 
        WPM2_ID_RECOVER, //  回掉
        WPM2_ID_RECOVER_ROOMPLAYER,
        WPM2_ID_SUPPLEMENT_RESP, // 救助反馈
        WPM2_ID_DALLY_RESP,   // 每日登录奖反馈
        WPM2_ID_SUM_RESP,   // 累计登录奖反馈
        WPM2_ID_SHOP_BATCH_BUY_RESP, // 批量购买道具
        WPM2_ID_TASK_RANDOMDESC_RESP, // 任务完成抽中的描述
        WPM2_ID_TASK_RANDOM_RESULT, // 任务完成抽中的结果

        /// <summary>
        /// Implicit values before this end at WPM2_ID_TASK_RANDOM_RESULT = 139, leaving 140 and 141
        /// unused. Up to two members can be added above and stay distinct; a third gives one of
        /// them 142 as well. Counting resumes from 142, so SCM_CONNECT below comes out as 176.
        /// </summary>
        WPM2_ID_ROOM_USERSTATES_CHANGE = 142,       //房间中用户的状态改变
        WPM2_ID_WATCHER_SITDOWN_RESP,               //观战座位回应
        WPM2_ID_FAST_CHARGE_HINT,                   //房间提示玩家

        WPM2_ID_GAME_EFFECT_RESP, //  飘字通知

        WPM2_ID_GET_GAME_EFFECT_CONFIG_RESP, // 获取飘字配置
        WPM2_ID_ENTER_ROOM_RESP, // 进入房间

        WPM2_ID_PRIVATEROOM_INFO_UPDATE,        //更新信息
        WPM2_ID_PRIVATEROOM_STARTGAME_RESP,     //回复开始游戏

        WPM2_ID_REDPACKET_FETCH_RESP,           // 红包领取反馈
        WPM2_ID_REDPACKET_RANKLIST_RESP,        // 红包排名反馈

        WPM2_ID_NEWBIE_RESP,                    //新手礼包

        WPM2_ID_TASK_ACTICITYSTATE,              //帐号活动状态
        WPM2_ID_VERIFICATIONACCOUNT_RESP,        //账号活动反馈
        WPM2_ID_REAL_NAME_RESP,                  //实名信息反馈

        WPM2_ID_RECORD_USER_INFO_RESP,           //兑换礼券验证时游戏服返回用户信息
        WPM2_ID_MOBILE_USERQUEUE_RESP,           //返回排队信息
        WPM2_ID_SAFEBOX_RESETPSW_RESP,           //重置保险箱密码

        WPM2_ID_SAFEBOX_STATE,                  // 保险箱状态（大厅使用）
        WPM2_ID_SAFEBOX_PSW_RESP,  // 设置保险箱密码反馈
        WPM2_ID_SAFEBOX_MONEY_RESP,  // 保险箱操作反馈

        /// <summary>
        /// Its value, 162, comes from position alone; the WPM_ and WPM2_ prefixes do not group
        /// values.
        /// </summary>
        WPM_ID_AUTO_SAVE_Resp,  // 存入房间返回

        WPM2_ID_MSG_CASH_RESP,  // 二维码返回
        WPM2_ID_USER_GOLDINGOTS_RESP, // 金钻返回
        WPM2_ID_VIP_POSITION_RESP,              //vip返回

        WPM2_ID_ROOMUSERLIST_RESP,                // 房间用户信息
        WPM2_ID_GAMEDIRECTION_RESP,               // 横竖机通知

        WPM2_ID_HALL_UPDATEMONEYPOOL,            //奖池积分更新
        WPM2_ID_HALL_UPDATEEMONEY_EX,               //更新本用户金钱,带备注信息

        WPM2_ID_RECORD_USER_INFO_3RDPARTY_RESP,           //第三方登录兑换礼券验证时游戏服返回用户信息

        WPM2_ID_TURNTABLEUSER_RESP,
        WPM2_ID_TURNTABLEDESC_RESP,

        WPM2_ID_GIFT_RESP, // 豪华礼包通知

        WPM2_ID_NOTICE_AD_RESP, // 公告广告数据

        WPM2_ID_GET_WEBSN_RESP, // 返回WEBSN
        ///////////////////////////////////////////////////////
        // 联系服务器消息
        SCM_CONNECT,            // 连接
        SCM_CONNECT_RET,        // 返回连接结果
        SCM_LOGIN_RESULT,       // 登录结果
        SCM_REGISTER_RESULT,    // 注册结果
        SCM_FAST_REGISTER_RESULT,// 游客注册反馈
        SCM_HEARTBEAT_MISSED,   // 心跳
        SCM_TASK_RESULT,        // 任务结果

        // isp消息 friend艾人在线宣传使用
        WCM_ID_ISP_QUERE_CMD,
        //SSO使用
        WPM_ID_PROP_SERVER_REWARD_RESULT,   // 道具合成奖返回
        PYTHON_MSG_ID,//python发过来的通知


        WPM2_ID_UPDATE_USERNEWVIPINFO_RES ,  // 新版vip积分更新
        WPM2_ID_UPDATE_WEALTH,  // 财富更新



        UPDATE_REWARD_PROP, //礼券奖励道具通知
        JSON_BIND_WECHAT_STATE,  // 绑定微信账户信息
        JSON_BIND_WECHAT_RESP,   // 绑定微信账户信息
        JSON_GET_WECHAT_BIND_CODE_RESP,  // 绑定微信账户信息
        JSON_GET_MAIL_LIST_RESP,  // 获取邮件列表
        JSON_GET_MAIL_REWARD_RESP,  // 获取邮件奖励
        JSON_GET_SIGN_LIST_RESP,  // 获取签到列表
        JSON_GET_SIGN_IN_RESP,  // 签到
        JSON_GET_COUPON_EXCHANGE_LIST_RESP,  // 获取礼券兑換列表
        JSON_GET_EXCHANGE_RECORD_RESP,  // 获取兑换记录
        JSON_EXCHANGE_PRODUCT_RESULT_RESP,  // 兑换结果
        JSON_GET_EXCHANGE_PRODUCT_STOCK_RESP,  // 获得兑换物品库存
        JSON_GET_VIP_LIST_RESP,  // 获取vip列表
        /// <summary>
        /// Same name as NotifyType.GET_AVATAR_FRAME_LIST, but a different enum and value (201 here,
        /// 164 there); the two never convert implicitly.
        /// </summary>
        GET_AVATAR_FRAME_LIST,  // 获取头像相框列表
        JSON_GET_SUCCOUR_RESP,  // 获取救助返回
        JSON_LOGIN_USER_INFOEX_RESP,  // 获取玩家信息返回
        JSON_GET_GS_USER_INFOEX_LIST_RESP,  // 开始游戏后，所有玩家信息
        JSON_RENAME_RESP,//重命名
        JSON_CAN_MODIFY_NAME_RESP,  // 可不可以改字符串返回(没实名用)
        JSON_NICKNAME_RESP,//可不可以改字符串返回
        JSON_GET_PUSH_MESSAGE_RESP,//推送消息包
        JSON_REALNAME_RESP,  // 实名返回
        JSON_REDPACKET_LIST_RESP,  // 获取红包列表
        JSON_GET_REDPACKET_REWARD_RESP,  // 领取红包
        JSON_GET_RANK_RESP,  // 获取排行榜数据
        JSON_MSG_GET_SINGN_RESP,  // 获取签到信息
        JSON_MSG_RANDOM_MATCH_ROOMS_EX_RESP,  // 随机匹配房间返回
        WPM_ID_GS_HALL_NEW_MATCH_INFO_RESP, //比赛赛制信息返回
        /// <summary>
        /// Members appended after this one leave every existing value unchanged.
        /// </summary>
        WPM_ID_GS_HALL_FIND_SEAT_RESP,    // 自动找座返回
    }
}
