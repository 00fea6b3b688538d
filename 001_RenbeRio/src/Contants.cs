using RenbeRio;
using UnityEngine;

/// <summary>
/// Shared names and values for the lobby. Most entries are const, which C# copies into each calling
/// assembly at build time, so changing one needs its callers rebuilt. The static fields without
/// const or readonly can be reassigned at run time, and every reader then sees the new value.
/// </summary>
public static class Contants
{
    #region 游戏ID
    /// <summary>
    /// 体质检查-游戏ID
    /// </summary>
    public const ushort SPORTQUIZ_GAMEID = 60001;


    /// <summary>
    /// 广东打筋头-游戏ID
    /// </summary>
    public const ushort GD_GAMEID = 8;

	/// <summary>
	/// Game IDs are ushort, so values must stay within 0 to 65535. 60001 above fits; 70000 would
	/// not compile.
	/// </summary>
	public const ushort NJMJ_GAMEID = 70;
    #endregion


    #region 感谢使用Key
    /// <summary>
    /// 首次注册时间Key
    /// </summary>
    public const string KEY_REGISTER_TIME = "Key.register_time";

    /// <summary>
    /// 注册异常次数Key
    /// </summary>
    public const string KEY_REGISTER_ABNORMAL_COUNT = "Key.register_abnormal_count";

    /// <summary>
    /// 注册异常时间限制
    /// </summary>
    public static int REGISTER_ABNORMAL_TIME_LIMIT = 10 * 60;

    /// <summary>
    /// 注册异常次数限制
    /// </summary>
    public static int REGISTER_ABNORMAL_COUNT = 3;

    /// <summary>
    /// 最新活动红点Key
    /// </summary>
    public static string KEY_ACTIVITY_REDPOINT = "Key.activity_redpoint";

    /// <summary>
    /// 推广红点Key
    /// </summary>
    public static string KEY_NEWS_REDPOINT = "Key.news_redpoint";

    /// <summary>
    /// 邮件缓存Key
    /// </summary>
    public static string KEY_MAIL = "Key.Mail";

    /// <summary>
    /// 头像缓存Key
    /// </summary>
    public static string KEY_AVATAR = "Key.Avatar";
    /// <summary>
    /// 分身缓存Key
    /// </summary>
    public static string KEY_AVATAR_USED = "Key.AvatarUsed";
    /// <summary>
    /// 邮件已读缓存Key
    /// </summary>
    public static string KEY_EMAIL = "mail";
    /// <summary>
    /// 公告已读缓存Key
    /// </summary>
    public static string KEY_NOTICE = "notice";
    /// <summary>
    /// 今日是否签到
    /// </summary>
    public static string KEY_ISSIGNTODAY = "Key.issign_today";
    /// <summary>
    /// 每日自动删除
    /// </summary>
    public static string KEY_DELETE = "Key.Delete";
    /// <summary>
    ///是否可以发送mac
    ///true:已经发送
    ///false:尚未发送
    /// </summary>
    public static string KEY_SEND_MAC_ALREADY = "Key.has_send_mac";
    #endregion

    #region 图集命名规则
    /// <summary>
    /// 头像图集
    /// </summary>
    public const string ATLAS_AVATAR = "UserHeadAtlas";

    /// <summary>
    /// 游戏图标图集
    /// </summary>
    public const string ATLAS_GAMEICON = "GameIconAtlas";

    /// <summary>
    /// 通用弹框图集
    /// </summary>
    public const string ATLAS_COMMON_LAND = "CommonLandAtlas";

    /// <summary>
    /// 房间列表图集
    /// </summary>
    public const string ATLAS_ROOMS = "RoomsAtlas";

    /// <summary>
    /// 桌子图集
    /// </summary>
    public const string ATLAS_TABLE = "TableAtlas";

    /// <summary>
    /// 充值图集
    /// </summary>
    public const string ATLAS_RECHARGE = "RechargeAtlas";

    /// <summary>
    /// 房间图集前缀
    /// </summary>
    public const string ATLAS_ROOM = "RoomAtlas_";

    /// <summary>
    /// 比赛房间图集
    /// </summary>
    public const string ATLAS_MATCHROOM = "MatchRoomAtlas";

    /// <summary>
    /// 公众号图片图集
    /// </summary>
    public const string ATLAS_OFFICIALIMAGE = "OfficialImageAtlas";

    /// <summary>
    /// 兑换图集
    /// </summary>
    public const string ATLAS_EXCHANGE = "ExchangeAtlas";

    /// <summary>
    /// 道具图集
    /// </summary>
    public const string ATLAS_PROP = "PropAtlas";
    #endregion

    #region 背景命名规则
    /// <summary>
    /// 通用背景
    /// </summary>
    public const string BG_COMMON = "BGCommon_1";

    /// <summary>
    /// 游戏Loading背景前缀
    /// </summary>
    public const string BG_GAMELOADING = "GameLoading_";

    /// <summary>
    /// 房间背景
    /// </summary>
    public const string BG_Room = "BG_Room";

    /// <summary>
    /// 桌子背景
    /// </summary>
    public const string BG_Table = "BG_Table";
    #endregion

    #region 路径


    /// <summary>
    /// UIPanel路径
    /// </summary>
    public const string PATH_UIVIEW = "Prefabs/UIPanel/";
    /// <summary>
    /// Item路径
    /// </summary>
    public const string PATH_ITEM = "Prefabs/UISlots/";

    /// <summary>
    /// 背景预设路径
    /// </summary>
    public const string PATH_BG = "Prefabs/BG/";
    /// <summary>
    /// 图集预设路径
    /// </summary>
    public const string PATH_ATLAS = "Prefabs/Atlas/";

    /// <summary>
    /// Path prefixes end with '/' so a file name can be appended directly: PATH_CONFIG +
    /// CONFIG_String gives "Config/InfoConfig".
    /// </summary>
    public const string PATH_CONFIG = "Config/";
    /// <summary>
    /// Asset路径
    /// </summary>
    public const string PATH_PREFAB = "Prefabs/";

    /// <summary>
    /// 图片路径
    /// </summary>
    public const string PATH_RAWIMAGES = "RawImages/";

    /// <summary>
    /// 声音文件路径
    /// </summary>
    public const string PATH_SOUND = "Sounds/";

    /// <summary>
    /// 公共图片图集模块路径
    /// </summary>
    public const string PATH_ATLASIMAGES = "AtlasImages/";

    /// <summary>
    /// 字体路径
    /// </summary>
    public const string PATH_FONTS = "Fonts/";


    /// <summary>
    /// 显示在大厅游戏图标的路径
    /// </summary>
    public const string PATH_GAMEITEMS = "Prefabs/Games/";
    /// <summary>
    /// No trailing slash, unlike PATH_GAMEITEMS: "Prefabs/Games/" is a prefix to append to, while
    /// this value is a single name.
    /// </summary>
    public const string PATH_GAMEITEMS_ABFile = "Games";

    #endregion

    #region 配置文件

    /// <summary>
    /// 文本配置文件
    /// </summary>
    public const string CONFIG_String = "InfoConfig";
    /// <summary>
    /// 数值配置文件
    /// </summary>
    public const string CONFIG_Number = "NumberConfig";
    /// <summary>
    /// 资源加载ID
    /// </summary>
    public const string CONFIG_PartId = "PartIdConfig";
    /// <summary>
    /// Local加载头像分割图
    /// </summary>
    public const string PATH_ATLASIMAGESLOCAL = "AtlasImages/UserHeadAtlas";
    #endregion


    #region UIView命名规则

    /// <summary>
    /// Init场景
    /// </summary>
    public const string UIVIEW_Init = "Panel_Init";

    /// <summary>
    /// 加载场景
    /// </summary>
    public const string UIVIEW_Loading = "Panel_Loading";

    /// <summary>
    /// 登录场景
    /// </summary>
    public const string UIVIEW_Login = "Panel_Login";

    /// <summary>
    /// 账号登录
    /// </summary>
    public const string UIVIEW_AccountLogin = "Panel_AccountLogin";

    /// <summary>
    /// 自动登录
    /// </summary>
    public const string UIVIEW_AutoLogin = "Panel_AutoLogin";

    /// <summary>
    /// 游戏大厅
    /// </summary>
    public const string UIVIEW_Hall = "Panel_Hall";

    /// <summary>
    /// 用户信息面板
    /// </summary>
    public const string UIVIEW_UserSimpleLand = "Panel_UserSimpleLand";

    /// <summary>
    /// 子游戏房间列表
    /// </summary>
    public const string UIVIEW_RoomList = "Panel_Rooms";

    /// <summary>
    /// 桌子区
    /// </summary>
    public const string UIVIEW_TableSection = "Panel_TableSection";

    /// <summary>
    /// 游戏类型选择
    /// </summary>
    public const string UIVIEW_GameCollectionView = "Panel_GameCollection";

    /// <summary>
    /// 比赛房间
    /// </summary>
    public const string UIVIEW_MatchRoomView = "Panel_MatchRoom";

    /// <summary>
    /// 桌子
    /// </summary>
    public const string UIVIEW_Table = "Panel_Tables";

    /// <summary>
    /// 等待菊花
    /// </summary>
    public const string UIVIEW_NetLoading = "Panel_NetLoading";

    /// <summary>
    /// 用户信息
    /// </summary>
    public const string UIVIEW_UserCenter = "Panel_UserCenter";

    /// <summary>
    /// 保险柜
    /// </summary>
    public const string UIVIEW_SafeBoxLand = "Panel_SafeBoxLand";

    /// <summary>
    /// 保险柜密码设置
    /// </summary>
    public const string UIVIEW_SafeBoxPasswordLand = "Panel_SafeBoxPwdSet";

    /// <summary>
    /// 实名认证弹框
    /// </summary>
    public const string UIVIEW_Authentication = "Panel_Authentication";
    /// <summary>
    /// 确认对话框
    /// </summary>
    public const string UIVIEW_ConfirmLand = "Panel_ConfirmLand";


    /// <summary>
    /// 账号注册
    /// </summary>
    public const string UIVIEW_Register = "Panel_Register";

    /// <summary>
    /// 游戏界面
    /// </summary>
    public const string UIVIEW_Game = "Panel_Game";

    /// <summary>
    /// VIP界面
    /// </summary>
    public const string UIVIEW_VipPrevilege = "Panel_VipPrevilege";

    /// <summary>
    /// VIP充值
    /// </summary>
    public const string UIVIEW_VipRecharge = "Panel_VipRecharge";

    /// <summary>
    /// 充值页
    /// </summary>
    public const string UIVIEW_RechargeWay = "Panel_RechargeWay";

    /// <summary>
    /// 头像修改界面
    /// </summary>
    public const string UIVIEW_Avatar = "Panel_Avatar";

    /// <summary>
    /// 修改昵称
    /// </summary>
    public const string UIVIEW_ChangeName = "Panel_ChangeName";

    /// <summary>
    /// 游戏内公告
    /// </summary>
    public const string UIVIEW_WebViewFullScreen = "Panel_WebViewFullScreen";

    /// <summary>
    /// 绑定微信
    /// </summary>
    public const string UIVIEW_BindWechat = "Panel_BindWechat";

    /// <summary>
    /// 绑定微信结果
    /// </summary>
    public const string UIVIEW_BindWechatResult = "Panel_BindWechatResult";

    /// <summary>
    /// 救助金
    /// </summary>
    public const string UIVIEW_Succour = "Panel_Succour";

    /// <summary>
    /// 不同场景提示框
    /// </summary>
    public const string UIVIEW_TipView = "Panel_Tip";

    /// <summary>
    /// 房间密码
    /// </summary>
    public const string UIVIEW_RoomPassword = "Panel_RoomPassword";

    /// <summary>
    /// 房间设置
    /// </summary>
    public const string UIVIEW_RoomSet = "Panel_RoomSet";

    /// <summary>
    /// 用户协议
    /// </summary>
    public const string UIVIEW_Agreement = "Panel_Agreement";

    /// <summary>
    /// 关于页
    /// </summary>
    public const string UIVIEW_About = "Panel_About";

    /// <summary>
    /// 游戏Loading
    /// </summary>
    public const string UIVIEW_GameLoading = "Panel_GameLoading";

    /// <summary>
    /// 公告详情页
    /// </summary>
    public const string UIVIEW_NoticeDetail = "Panel_NoticeDetail";


    /// <summary>
    /// 活动
    /// </summary>
    public const string UIVIEW_Activity = "Panel_Activity";


    /// <summary>
    /// 断线后弹出网络状态提示框
    /// </summary>
    public const string UIVIEW_NetTip = "Panel_NetTip";

    /// <summary>
    /// 分享页
    /// </summary>
    public const string UIVIEW_Share = "Panel_Share";

    /// <summary>
    /// 设置
    /// </summary>
    public const string UIVIEW_Setting = "Panel_LobbySetting";
    /// <summary>
    /// 问题反馈
    /// </summary>
    public const string UIVIEW_Feedback = "Panel_Feedback";

    /// <summary>
    /// 微信公众号面板
    /// </summary>
    public const string UIVIEW_WechatOffical = "Panel_WechatOffical";

    /// <summary>
    /// 绑定手机号
    /// </summary>
    public const string UIVIEW_BindPhone = "Panel_BindPhone";

    /// <summary>
    /// 代金券兑换
    /// </summary>
    public const string UIVIEW_CouponExchange = "Panel_CouponExchange";

    /// <summary>
    /// 兑换具体项目面板
    /// </summary>
    public const string UIVIEW_ExchangeItemDetail = "Panel_ExchangeItemDetail";

    /// <summary>
    /// 兑换确认面板
    /// </summary>
    public const string UIVIEW_ExchangeInputInfo = "Panel_ExchangeInputInfo";

    /// <summary>
    /// 代金兑换记录
    /// </summary>
    public const string UIVIEW_ExchangeRecord = "Panel_ExchangeRecord";

    /// <summary>
    /// 邮箱
    /// </summary>
    public const string UIVIEW_MAIL = "Panel_Mail";

    /// <summary>
    /// Keeps the "Panel_" prefix like every panel name here, next to UIVIEW_MAIL.
    /// </summary>
    public const string UIVIEW_MAILINFO = "Panel_MailInfo";

    /// <summary>
    /// 比赛房间列表
    /// </summary>
    public const string UIVIEW_MatchRoomList = "Panel_MatchRoomList";

    /// <summary>
    /// Vip界面
    /// </summary>
    public const string UIVIEW_VIP = "Panel_Vip";

    /// <summary>
    /// Panel name in the same "Panel_" form; the constant and value differ only in the prefix.
    /// </summary>
    public const string UIVIEW_GetReward = "Panel_GetReward";

    /// <summary>
    /// 每日签到
    /// </summary>
    public const string UIVIEW_SIGN = "Panel_Sign";

    /// <summary>
    /// 排行榜
    /// </summary>
    public const string UIVIEW_RANK = "Panel_Rank";

    /// <summary>
    /// 头像框选择
    /// </summary>
    public const string UIVIEW_AVATARFRAME = "Panel_AvatarFrame";

    /// <summary>
    /// 救济金限制
    /// </summary>
    public const string UIVIEW_LEVELLIMIT = "Panel_LevelLimit";

    /// <summary>
    /// 重置昵称
    /// </summary>
    public const string UIVIEW_RENAME = "Panel_ReName";

    /// <summary>
    /// 实名认证
    /// </summary>
    public const string UIVIEW_REALNAME = "Panel_RealName";

    /// <summary>
    /// 优惠任务
    /// </summary>
    public const string UIVIEW_COUPONTASK = "Panel_CouponTask";

    /// <summary>
    /// 推荐有礼
    /// </summary>
    public const string UIVIEW_RECOMMEND = "Panel_Recommend";


    /// <summary>
    /// VIP升级提示
    /// </summary>
    public const string UIVIEW_VIPUPDATE = "Panel_VipUpdate";

    /// <summary>
    /// 自定义红包面板
    /// </summary>
    public const string UIVIEW_REDPACKET = "Panel_RedPacket";


    /// <summary>
    /// 查看其他人的个人信息
    /// </summary>
    public const string UIVIEW_OtherUserInfo = "Panel_OtherUserInfo";

    /// <summary>
    ///大厅排行榜奖励说明
    /// </summary>
    public const string UIVIEW_HallRankReward = "Panel_RankReward";
    #endregion

    #region 游戏包名
    /// <summary>
    /// 游成斗地主包名
    /// </summary>
    public const string PKGNAME_YCDDZ = "com.solravan.ycddz";

    /// <summary>
    /// 四人斗地主包名
    /// </summary>
    public const string PKGNAME_FOURDDZ = "com.solravan.ddz4p";

    /// <summary>
    /// 三人斗地主包名
    /// </summary>
    public const string PKGNAME_THREEDDZ = "com.solravan.ddz";

    /// <summary>
    /// 南京麻将
    /// </summary>
    public const string PKGNAME_NEWNJMJ = "com.solravan.newnjmj";

    /// <summary>
    /// 湘潭晃晃
    /// </summary>
    public const string PKGNAME_XLCHMJ = "com.solravan.hbxlchmj";

    /// <summary>
    /// 关牌
    /// </summary>
    public const string PKGNAME_GUANPAI = "com.solravan.guanpai";

    #endregion



    #region 预设命名规则

    /// <summary>
    /// 桌子区分段容器
    /// </summary>
    public const string ITEM_TableTab = "TableTab_Land";
    /// <summary>
    /// 充值列表节点
    /// </summary>
    public const string ITEM_RechargeItem = "RechargeItem";
    /// <summary>
    /// 豪礼兑换项目节点
    /// </summary>
    public const string ITEM_ShopItem = "ShopItem";

    /// <summary>
    /// The constant name and value differ: search for "GameToggleItem", not "GameItem".
    /// </summary>
    public const string ITEM_GameItem = "GameToggleItem";

    /// <summary>
    /// VIP特权文字
    /// </summary>
    public const string ITEM_VIPTEXT = "VIPRewardTxt";

    /// <summary>
    /// 通用道具节点
    /// </summary>
    public const string ITEM_COMMONPROP = "CommonPropItem";

    /// <summary>
    /// 领取奖励节点
    /// </summary>
    public const string ITEM_REWARDPROP = "RewardItem";
    /// <summary>
    /// 签到节点
    /// </summary>
    public const string ITEM_SIGNITEM = "SignItem";

    /// <summary>
    /// 头像框选择节点
    /// </summary>
    public const string ITEM_AVATARFRAME = "AvatarFrameItem";

    /// <summary>
    /// 排行榜节点
    /// </summary>
    public const string ITEM_HallRankItem = "HallRankItem";

    /// <summary>
    /// 排行榜奖励节点
    /// </summary>
    public const string ITEM_HallRankRewardItem = "HallRankRewardItem";

    #endregion

    #region 音乐名
    /// <summary>
    /// 按钮声音
    /// </summary>
    public const string SOUND_BTN_PRESS = "btn_press";

    /// <summary>
    /// 弹框声音
    /// </summary>
    public const string SOUND_DIALOG_POP = "dialog_pop";

    /// <summary>
    /// 背景音乐
    /// </summary>
    public const string SOUND_HALL_BM = "hall_bm";


    /// <summary>
    /// Listed with the sounds although it lacks the SOUND_ prefix; its "_bm" ending matches
    /// SOUND_HALL_BM.
    /// </summary>
    public const string COMMON_REWARD = "getReward_bm";
    #endregion

    #region 音效AssetBundle
    /// <summary>
    /// 大厅音效Assetbundle名
    /// </summary>
    public const string AB_NAME_SOUND = "hall@sounds__allsound";
    /// <summary>
    /// Each bundle name is "hall@sounds__" followed by its carrier name below: "hall@sounds__" +
    /// AB_NAME_SOUND_DDZ_01 gives "hall@sounds__ddz". Change both halves of a pair together.
    /// </summary>
    public const string AB_NAME_SOUND_DDZ = "hall@sounds__ddz";
    /// <summary>
    /// Pairs with AB_NAME_SOUND_XLCH_01 in the same way.
    /// </summary>
    public const string AB_NAME_SOUND_XLCH = "hall@sounds__xlch";
    /// <summary>
    /// 大厅音效carrier名
    /// </summary>
    public const string AB_NAME_SOUND_01 = "allsound";
    /// <summary>
    /// Must stay equal to the part of AB_NAME_SOUND_DDZ after "hall@sounds__".
    /// </summary>
    public const string AB_NAME_SOUND_DDZ_01 = "ddz";
    /// <summary>
    /// Must stay equal to the part of AB_NAME_SOUND_XLCH after "hall@sounds__".
    /// </summary>
    public const string AB_NAME_SOUND_XLCH_01 = "xlch";
    #endregion

    #region 图片命名规则
    /// <summary>
    /// 头像品质低图片
    /// </summary>
    public const string SPRITE_AVATAR_BGCOMMON = "Avatar_BGCommon";

    /// <summary>
    /// 头像品质高图片
    /// </summary>
    public const string SPRITE_AVATAR_BGSELECT = "Avatar_BGSelect";

    /// <summary>
    /// 房间满背景
    /// </summary>
    public const string SPRITE_ROOM_FULL = "Image_Full";

    /// <summary>
    /// 空闲背景
    /// </summary>
    public const string SPRITE_ROOM_SPARE = "Image_Spare";

    /// <summary>
    /// 一般背景
    /// </summary>
    public const string SPRITE_ROOM_COMMON = "Image_Common";

    /// <summary>
    /// 拥挤背景
    /// </summary>
    public const string SPRITE_ROOM_CROWD = "Image_Crowd";

    /// <summary>
    /// 房间月
    /// </summary>
    public const string SPRITE_ROOM_ICON = "RoomIcon_";

    /// <summary>
    /// 单机游戏月亮图片
    /// </summary>
    public const string SPRITE_ONEROOM_ICON = "OneRoomIcon_";

    /// <summary>
    /// 普通游戏月亮图片
    /// </summary>
    public const string SPRITE_NORMALROOM_ICON = "NormalRoom_";

    /// <summary>
    /// 比赛房月亮图片
    /// </summary>
    public const string SPRITE_MATCHROOM_ICON = "MatchRoom_";

    /// <summary>
    /// 游戏图标
    /// </summary>
    public const string SPRITE_GAME_ICON = "GameIcon_";

    /// <summary>
    /// 游戏图标
    /// </summary>
    public const string SPRITE_GAME_ICON_COMMON = "GameIcon_Common";


    /// <summary>
    /// This also starts with SPRITE_GAME_ICON, so SPRITE_GAME_ICON + "collection" and
    /// SPRITE_GAME_ICON + "Common" give the two fixed names. A game suffix equal to either would
    /// give the same sprite name.
    /// </summary>
    public const string SPRITE_GAME_ICON_COLLECTION = "GameIcon_collection";

    /// <summary>
    /// These three are all lower case, unlike the capitalised sprite names above.
    /// </summary>
    public const string SPRITE_VIP_ITEM_ICON = "vip_item";
    public const string SPRITE_SHOP_ITEM_ICON = "shop_item";
    public const string SPRITE_VIP_Card = "vip_card";

    /// <summary>
    /// "vip_" + "item" equals SPRITE_VIP_ITEM_ICON and "vip_" + "card" equals SPRITE_VIP_Card, so
    /// suffixes added to this prefix share names with those two.
    /// </summary>
    public const string SPRITE_VIP_PREFIX = "vip_";

    /// <summary>
    /// Currency sprite names, each a single lower-case word.
    /// </summary>
    public const string SPRITE_SCORE = "score";

    public const string SPRITE_MATCHCOIN = "match";

    public const string SPRITE_JETTON = "jetton";

    public const string SPRITE_GOLD = "gold";

    /// <summary>
    /// These share the "match_" prefix: "match_" + "gold" gives this value.
    /// </summary>
    public const string SPRITE_MATCH_GOLD = "match_gold";

    public const string SPRITE_MATCH_PHONE = "match_phone";

    public const string SPRITE_MATCH_COUPON = "match_coupon";

    public const string SPRITE_MATCH_PHONEFEE = "match_phonefee";
    /// <summary>
    /// The award versions use "matchAward_" with the same suffixes as the "match_" group: gold,
    /// phone, coupon and phonefee.
    /// </summary>
    public const string SPRITE_MATCH_AWARDGOLD = "matchAward_gold";

    public const string SPRITE_MATCH_AWARDPHONE = "matchAward_phone";

    public const string SPRITE_MATCH_AWARDCOUPON = "matchAward_coupon";

    public const string SPRITE_MATCH_AWARDPHONEFEE = "matchAward_phonefee";

    /// <summary>
    /// A prefix only; a suffix is appended to it.
    /// </summary>
    public const string SPRITE_MATCH_RANKREWARD = "rank_";

    /// <summary>
    /// "Award_gold" and "matchAward_gold" are different names, and "Award_" starts with a capital
    /// letter.
    /// </summary>
    public const string SPRITE_AWARDGOLD = "Award_gold";

    public const string SPRITE_AWARDCOUPON = "Award_coupon";

    public const string SPRITE_BIND = "bind";


    #endregion


    #region 场景命名规则
    /// <summary>
    /// 桌子区场景
    /// </summary>
    public const string SCENE_TABLE = "Table";

    /// <summary>
    /// 房间场景
    /// </summary>
    public const string SCENE_ROOM = "Room";

    /// <summary>
    /// 启动场景
    /// </summary>
    public const string SCENE_LAUNCH = "Launch";

    /// <summary>
    /// The value "HallVersionCheck" differs from the constant name.
    /// </summary>
    public const string SCENE_VERSIONCHECK = "HallVersionCheck";

    /// <summary>
    /// 大厅Loading
    /// </summary>
    public const string SCENE_LOADING = "Loading";

    /// <summary>
    /// 大厅场景
    /// </summary>
    public const string SCENE_HALL = "Hall";

    /// <summary>
    /// 游戏Loading
    /// </summary>
    public const string SCENE_GAME_LOADING = "GameLoading";

    /// <summary>
    /// 筹码岛游戏场景
    /// </summary>
    public const string SCENE_GAME_TUOLAJI = "Game";


    /// <summary>
    /// 牛牛游戏场景
    /// </summary>
    public const string SCENE_GAME_NIUNIU = "Game";

    /// <summary>
    /// SCENE_GAME_TUOLAJI and SCENE_GAME_NIUNIU both hold "Game", so their scene name alone cannot
    /// tell them apart. This scene has a name of its own.
    /// </summary>
    public const string SCENE_GAME_LUA = "LuaGameScene";
    #endregion

    /// <summary>
    /// 房间随机选择的上限
    /// </summary>
    public const int LIMIT_MAX_COUNT = 8;

    /// <summary>
    /// VIP升级特权页最多7个节点
    /// </summary>
    public const int LIMIT_VIP_MAX = 7;


    /// <summary>
    /// Held as a string, so compare it with string ids. In C#, "700" never equals the number 700.
    /// </summary>
    public const string AVATAR_FRAME_0 = "700";
    #region 房间颜色设置

    /// <summary>
    /// 四人斗地主背景
    /// </summary>
    public const string COLOR_LOADING_4DDZ = "6B2311";

    /// <summary>
    /// Loading background colors are six hex digits without '#', while the text colors below start
    /// with '#'. Keep each group's form when adding one.
    /// </summary>
    public const string COLOR_LOADING_XLCH = "4A677D";
    /// <summary>
    /// 三人斗地主背景
    /// </summary>
    public const string COLOR_LOADING_3DDZ = "4F1F00";

    /// <summary>
    /// Same value as COLOR_LOADING_3DDZ. The two are separate constants, so changing one leaves the
    /// other unchanged.
    /// </summary>
    public const string COLOR_LOADING_GUANPAI = "4F1F00";
    /// <summary>
    /// 字体颜色
    /// </summary>
    public const string COLOR_LOADING_FG_3DDZ = "#C5772A";


    /// <summary>
    /// "#0DE5FF" is red 13, green 229, blue 255; "#C5772A" above is 197, 119, 42.
    /// </summary>
    public const string COLOR_LOADING_FG_GUANPAI = "#0DE5FF";
    #endregion
    #region 零售渠道相关定义
    /// <summary>
    /// 默认：solravan
    /// </summary>
    public const string CHANNEL_DEFAULT = "solravan";
    /// <summary>
    /// 安卓渠道商：360
    /// </summary>
    public const string CHANNEL_360 = "qh360";
    /// <summary>
    /// 安卓渠道商：baidu
    /// </summary>
    public const string CHANNEL_BAIDU = "baidu";

    /// <summary>
    /// 安卓渠道商：豌豆荚
    /// </summary>
    public const string CHANNEL_WANDOUJIA = "wandoujia";

    /// <summary>
    /// 渠道商：IOS
    /// </summary>
    public const string CHANNEL_IOS = "appstore";

    /// <summary>
    /// 渠道商：IOS_企业版
    /// </summary>
    public const string CHANNEL_IOS_ENTERPRISE = "appstore_enterprise";

    /// <summary>
    /// 审核模式：带充值
    /// </summary>
    public const string CHANNEL_REVIEW_VERSION = "review_version";

    /// <summary>
    /// 审核模式：不带充值
    /// </summary>
    public const string CHANNEL_REVIEW_VERSION2 = "review_version2";

    /// <summary>
    /// 审核模式：无点击界面跳转
    /// </summary>
	public const string CHANNEL_REVIEW_VERSION3 = "review_version3";
    
	/// <summary>
    /// 审核机器：游戏记录审核机
    /// </summary>
    public const string CHANNEL_REVIEW_RECORD = "review_record";


    /// <summary>
    /// 安卓渠道商:小米
    /// </summary>
    public const string CHANNEL_XIAOMI = "xiaomi";


    /// <summary>
    /// 安卓渠道商:华为
    /// </summary>
    public const string CHANNEL_HUAWEI = "huawei";

    /// <summary>
    /// 安卓渠道商:OPPO
    /// </summary>
    public const string CHANNEL_OPPO = "oppo";


    /// <summary>
    /// 安卓渠道商:VIVO
    /// </summary>
    public const string CHANNEL_VIVO = "vivo";

    /// <summary>
    /// 母包同一包名测试包
    /// </summary>
    public const string CHANNEL_GAMECITY = "gamecity";

    /// <summary>
    /// 安卓渠道商：头条
    /// </summary>
    public const string CHANNEL_TTFFMA = "ttffma";

    /// <summary>
    /// 安卓渠道商：头条必火计划
    /// </summary>
    public const string CHANNEL_INFOFLOW_ONE = "infoflow_one";


	/// <summary>
    /// 测试Beta包
    /// </summary>
    public const string CHANNEL_SOLRAVAN_BETA = "solravan_beta";


    #region 标准化渠道

    /// <summary>
    /// Same reverse-domain form as the package names above.
    /// </summary>
    public const string BUNDLE_ID_DEFAULT = "com.solravan.gamelobby";
    #endregion
    #endregion

    #region 支付渠道相关定义

    /// <summary>
    /// 支付宝
    /// </summary>
    public const string PAY_CHANNEL_ALIPAY = "2F";

    /// <summary>
    /// 微信
    /// </summary>
    public const string PAY_CHANNEL_WECHAT = "2E";

    /// <summary>
    /// 微信FHC
    /// </summary>
    public const string PAY_CHANNEL_WECHAT_FHC = "2H";

    /// <summary>
    /// IOS
    /// </summary>
    public const string PAY_CHANNEL_APPSTORE = "3F";

    /// <summary>
    /// 小米支付
    /// </summary>
    public const string PAY_CHANNEL_XIAOMI = "xiaomi";

    /// <summary>
    /// 华为支付
    /// </summary>
    public const string PAY_CHANNEL_HUAWEI = "huawei";

    /// <summary>
    /// OPPO支付
    /// </summary>
    public const string PAY_CHANNEL_OPPO = "oppo";


    /// <summary>
    /// VIVO支付
    /// </summary>
    public const string PAY_CHANNEL_VIVO = "vivo";
    #endregion

  
    #region 颜色
    /// <summary>
    /// 获取等级中文
    /// </summary>
    public static string GetTableLevelChnName(int tableLevel)
    {
        // Starts empty, so 0, negative levels and anything above 9 all return an empty string.
        string name = string.Empty;
        switch (tableLevel)
        {
            // Gives the same result as a level with no case.
            case 0:
                name = string.Empty;
                break;
            case 1:
                name = "一级";
                break;
            case 2:
                name = "二级";
                break;
            case 3:
                name = "三级";
                break;
            case 4:
                name = "四级";
                break;
            case 5:
                name = "五级";
                break;
            case 6:
                name = "六级";
                break;
            case 7:
                name = "七级";
                break;
            case 8:
                name = "八级";
                break;
            // 9 is the highest level with a name; 10 returns an empty string.
            case 9:
                name = "九级";
                break;
        }
        return name;
    }


    /// <summary>
    /// Components are divided by 255f because Color takes floats from 0 to 1: 248 / 255f is about
    /// 0.973. Without the f, 248 / 255 is integer division and gives 0, so every channel below 255
    /// would turn black. These fields are static but not readonly, so any caller can overwrite them
    /// for every reader.
    /// </summary>
    public static Color LightColor = new Color(255 / 255f, 248 / 255f, 226 / 255f, 1);
    /// <summary>
    /// 223 / 255f is about 0.875, 207 / 255f about 0.812 and 171 / 255f about 0.671.
    /// </summary>
    public static Color DarkColor = new Color(223 / 255f, 207 / 255f, 171 / 255f, 1);

    /// <summary>
    /// 透明
    /// </summary>
    public static Color TransparentColor = new Color(1, 1, 1, 0);

    /// <summary>
    /// The three-argument Color sets alpha to 1. Sections One to Four pair with the SectionBase
    /// colors of the same number below, so add or change them in pairs. For example, 59 / 255f is
    /// about 0.231.
    /// </summary>
    public static Color SectionBGOneColor = new Color(59 / 255f, 141 / 255f, 103 / 255f);
    public static Color SectionBGTwoColor = new Color(198 / 255f, 151 / 255f, 96 / 255f);
    public static Color SectionBGThreeColor = new Color(173 / 255f, 57 / 255f, 70 / 255f);
    public static Color SectionBGFourColor = new Color(108 / 255f, 92 / 255f, 142 / 255f);

    /// <summary>
    /// Base colors for the same four sections as above, matched by number.
    /// </summary>
    public static Color SectionBaseBGOneColor = new Color(21 / 255f, 109 / 255f, 68 / 255f);
    public static Color SectionBaseBGTwoColor = new Color(212 / 255f, 161 / 255f, 83 / 255f);
    public static Color SectionBaseBGThreeColor = new Color(150 / 255f, 31 / 255f, 45 / 255f);
    public static Color SectionBaseBGFourColor = new Color(52 / 255f, 54 / 255f, 100 / 255f);

    #endregion
}
