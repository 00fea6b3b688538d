using UnityEngine;
#if !USE_NEW_SERVER_CENTER
using RenbeRio.Csv;
#endif
using Spine.Unity;
using System;
using Eldeto.Common;
using GameComponent.Common;
using CodeStage.AntiCheat.ObscuredTypes;
using RenbeRio.Interface;
using RenbeRio.Helper;
using RenbeRio.Manager;
using Framework.Foundation.Interface;
using BuryingPoint;
using System.Collections.Generic;
using System.Text;

namespace RenbeRio.Modules
{
    [SLua.CustomLuaClass]
    public class PermanentModel : BaseModel
    {
        public const float TIMEOUT = 10f;
        public const string FLAG_RELOGIN = "flag_ReLogin";

        #region 写配置信息

        public static bool readyToLoginAfterSwitchAccount = true;

        public static DebugConfigInfo DebugInfo = new DebugConfigInfo();
        #endregion

        #region 游戏账号记录 为登录界面所用
        public const int MAX_ACCOUNT_RECORD = 5;
        private const string KEY_RECHARGE_AUTO_EXCHANGE = "Recharge_auto_exchange";

        public static bool StopLoadingByKey;

        public static bool BackgroundTimeOut;
        public static DateTime LastPauseTime = DateTime.Now;
        public static int BackgroundTimeLimit = 120;

        public static bool IsLogining {
            get;
            set;
        }

        internal static uint ServerId_CutReturn {
            get;
            set;
        }

        internal static bool IsCutReturn {
            get { return ServerId_CutReturn != 0; }
        }
        public static MsgItem CutReturnData = null;
        public static string PkgName {
            get {
                return InitModel.GameConfigInstance.PkgName;
            }
        }
        public static ushort GameId {
            get {
                return InitModel.GameConfigInstance.GameId;
            }
        }
        public static string UrlFeedback = "http://feedback.example/Interface/MobileFeedBack.aspx";

        public static string TGID {
            get {
                return InitModel.GameConfigInstance.ChannelName;
            }
        }

        public static ServerRoom CurrentRoom {
            get { return HallLogic.CurrentRoom; }
        }

        public static int MinScoreLimit {
            get { return HallLogic.MinScoreLimit; }
        }

        /// <summary> 服务器当前时间 秒 </summary>
        public static long ServerTimeNow_Seconds {
            get { return WP_WPServer_ServerTimeResp.tmSvrNow; }
        }

        public static bool RechargeAutoExchange {
            get { return ObscuredPrefs.GetBool(KEY_RECHARGE_AUTO_EXCHANGE, true); }
            set { ObscuredPrefs.SetBool(KEY_RECHARGE_AUTO_EXCHANGE, value); }
        }

        public static string MachineNumber {
            get {
                string machineName = UnityEngine.SystemInfo.deviceUniqueIdentifier;
                DebugLog.Log("SystemInfo.deviceUniqueIdentifier = " + UnityEngine.SystemInfo.deviceUniqueIdentifier);
                DebugLog.Log("MachineNumber  MD5Encrypt = " + Utils.MD5Encrypt(UnityEngine.SystemInfo.deviceUniqueIdentifier));
                return Utils.MD5Encrypt(UnityEngine.SystemInfo.deviceUniqueIdentifier);
            }
        }

        // for SLua
        public static bool HideChat {
            get {
                return DebugInfo != null && DebugInfo.HideChat;
            }
        }



        #endregion

        #region 上次登录相关
        public static bool LastLoginOk {
            get { return ObscuredPrefs.GetInt("last_login_ok") != 0; }
            set {
                ObscuredPrefs.SetInt("last_login_ok", value ? 1 : 0);
            }
        }

        public static readonly string TEXT_ONSERVERCUT = string.Format("本账号被服务器踢出，请重新登录！");

        private const string LAST_SCORE = "LAST_SCORE";
        private const string LAST_MONEY = "LAST_MONEY";
        private const string LAST_ICON = "LAST_ICON";

        /// <summary>
        /// 游戏币
        /// </summary>
        public static int LastScore {
            get { return ObscuredPrefs.GetInt(LAST_SCORE, 0); }
            set {
                ObscuredPrefs.SetInt(LAST_SCORE, value);
            }
        }

        /// <summary>
        /// 金币
        /// </summary>
        public static int LastMoney {
            get { return ObscuredPrefs.GetInt(LAST_MONEY, 0); }
            set {
                ObscuredPrefs.SetInt(LAST_MONEY, value);
            }
        }

        public static int LastIcon {
            get { return ObscuredPrefs.GetInt(LAST_ICON, 0); }
            set {
                ObscuredPrefs.SetInt(LAST_ICON, value);
            }
        }

        public static byte CurrentTableId {
            get { return HallLogic.curr_table; }
        }

        public static byte CurrentSeatId {
            get { return HallLogic.curr_station; }
        }

        public static uint CurrentUserId_uint {
            get { return Eldeto.Common.HallLogic.m_selfinfo.dwUserID; }
        }

        public static string CurrentUserId {
            get { return Eldeto.Common.HallLogic.m_selfinfo.dwUserID.ToString(); }
        }

        public static string CurrentUserNickName {
            get { return Eldeto.Common.HallLogic.m_selfinfo.Nickname; }
        }

        public static int GameServerId {
            get {
                if (HallLogic.CurrentRoom != null)
                    return HallLogic.CurrentRoom.server_id;
                return 0;
            }
        }

        /// <summary>
        /// 获取应用的版本号 
        /// </summary>
        public static string GetVersion()
        {
            return string.Format("{0}", HelperPlatform.GetVersionName());
        }
        /// <summary>
        /// 获取断线重连信息
        /// </summary>
        public static WP_WPServe_CutUser_Return CutUserReturn
        {
            get
            {
                WP_WPServe_CutUser_Return ret = _CutUserReturn;
                return ret;
            }
            set
            {
                _CutUserReturn = value;
            }
        }
        private static WP_WPServe_CutUser_Return _CutUserReturn = null;
        
        /// <summary>
        /// 设备型号
        /// </summary>
        public static string DeviceModel
        {
            get
            {
                if (!string.IsNullOrEmpty(_DeviceModel)) {
                    return _DeviceModel;
                }
                
                _DeviceModel = HelperPlatform.GetPhoneType();

                if (!string.IsNullOrEmpty(_DeviceModel)) {
                    return _DeviceModel;
                }
                
                string model = UnityEngine.SystemInfo.deviceModel.Replace(" ", string.Empty);
                model = model.Substring(0, Mathf.Min(model.Length, 16));
                _DeviceModel = model;

                return model;
            }
        }
        private static string _DeviceModel = string.Empty;
        /// <summary>
        /// 系统版本
        /// </summary>
        public static string DeviceSysVer
        {
            get
            {
                if (string.IsNullOrEmpty(_DeviceSysVer))
                {
                    _DeviceSysVer = HelperPlatform.GetSystemVersion();
                }
                return _DeviceSysVer;
            }
        }
        private static string _DeviceSysVer = string.Empty;
        /// <summary>
        /// 手机品牌
        /// </summary>
        public static string DeviceBrand
        {
            get
            {
                if (string.IsNullOrEmpty(_DeviceBrand))
                {
                    _DeviceBrand = HelperPlatform.GetPhoneBrand();
                }
                return _DeviceBrand;
            }
        }
        private static string _DeviceBrand = string.Empty;
        private static string _DeviceBrandModel = null;
        public static string DeviceBrandModel {
            get {
                if (string.IsNullOrEmpty(_DeviceBrandModel)) {
                    _DeviceBrandModel = StringUtils.Contact(DeviceBrand, " ", DeviceModel);
                }
                return _DeviceBrandModel;
            }
        }
        /// <summary>
        /// 是否是新注册的手机
        /// </summary>
        public static bool MachineNumberIsNewbie {
            get {
                return HallLogic.MachineNumberIsNewbie;
            }
        }

        public const string KEY_FIRST_IN_APP = "FirstInApp";
        private const string KEY_LAST_LOGIN_DATE = "LastLaunchTime";

        public static bool FirstInApp
        {
            get
            {
                int firstInApp = ObscuredPrefs.GetInt(KEY_FIRST_IN_APP, 1);
                ObscuredPrefs.SetInt(KEY_FIRST_IN_APP, 0);
                return firstInApp == 1;
            }
        }

        public static void SetLastLoginDate(uint uid, string date)
        {
            DebugLog.LogWar("##### SetLastLoginDate uid: {0}, date: {1}", uid, date);
            string strUid = uid.ToString();
            string dataInfo = ObscuredPrefs.GetString(KEY_LAST_LOGIN_DATE, string.Empty);
            DebugLog.LogWar("##### Before set new login date: {0}", dataInfo);
            int index = (";" + dataInfo).IndexOf(";" + strUid + ":");
            if (index == -1)
            {
                string info = string.Format("{0}:{1}", strUid, date);
                if (string.IsNullOrEmpty(dataInfo))
                {
                    dataInfo = info;
                }
                else
                {
                    dataInfo = string.Format("{0};{1}", dataInfo, info);
                }
            }
            else
            {
                string left = dataInfo.Substring(0, index + strUid.Length + 1);
                string right = dataInfo.Substring(index + strUid.Length + 1 + date.Length);
                dataInfo = left + date + right;

                DebugLog.LogWar("##### left: {0}, right: {1}", left, right);
            }
            DebugLog.LogWar("##### After set new login date: {0}", dataInfo);
            ObscuredPrefs.SetString(KEY_LAST_LOGIN_DATE, dataInfo);
        }

        public static string GetLastLoginDate(uint uid)
        {
            string dataInfo = ObscuredPrefs.GetString(KEY_LAST_LOGIN_DATE, string.Empty);
            string strUid = uid.ToString();
            int index = (";" + dataInfo).IndexOf(";" + strUid + ":");
            if (index == -1)
            {
                return string.Empty;
            }

            string date = dataInfo.Substring(index + strUid.Length + 1, 8);
            DebugLog.LogWar("##### GetLastLoginDate: {0}", date);
            return date;
        }

        public static bool IsFirstLoginInDay{ get; set; }

        public static bool IsFirstTimeInDay(uint uid, string key)
        {
            string dataInfo = ObscuredPrefs.GetString(key, string.Empty);
            string strUid = uid.ToString();
            int index = (";" + dataInfo).IndexOf(";" + strUid + ":");
            if (index == -1)
            {
                return true;
            }

            string date = dataInfo.Substring(index + strUid.Length + 1, 8);
            var current = DateTime.Now;
            string today = string.Format("{0:D4}{1:D2}{2:D2}", current.Year, current.Month, current.Day);

            DebugLog.LogWar("##### GetLastLoginDate: {0}, today: {1}", date, today);

            return !date.Equals(today);
        }

        public static void SetFirstTimeInDay(uint uid, string key)
        {
            DateTime current = DateTime.Now;
            string today = string.Format("{0:D4}{1:D2}{2:D2}", current.Year, current.Month, current.Day);
            DebugLog.LogWar("##### SetLastLoginDate uid: {0}, date: {1}", uid, today);
            string strUid = uid.ToString();
            string dataInfo = ObscuredPrefs.GetString(key, string.Empty);
            DebugLog.LogWar("##### Before set new login date: {0}", dataInfo);
            int index = (";" + dataInfo).IndexOf(";" + strUid + ":");
            if (index == -1)
            {
                string info = string.Format("{0}:{1}", strUid, today);
                if (string.IsNullOrEmpty(dataInfo))
                {
                    dataInfo = info;
                }
                else
                {
                    dataInfo = string.Format("{0};{1}", dataInfo, info);
                }
            }
            else
            {
                string left = dataInfo.Substring(0, index + strUid.Length + 1);
                string right = dataInfo.Substring(index + strUid.Length + 1 + today.Length);
                dataInfo = left + today + right;

                DebugLog.LogWar("##### left: {0}, right: {1}", left, right);
            }
            DebugLog.LogWar("##### After set new login date: {0}", dataInfo);
            ObscuredPrefs.SetString(key, dataInfo);
        }

        public static bool HasBeenToGame {
            get;
            set;
        }


        #region 个人信息
        [SLua.CustomLuaClass]
        public class SelfInfo
        {
            public static bool IsThroughThirdInterfaceLogin = false;

            public SelfInfo() { }

            public static int LogoID {
                get { return UserLoginData.byUserLogo; }
            }
            public static uint UserID { get { return UserData.dwUserId; } }

            public static bool IsRicherUser {
                get { return true; }                //! 富豪界面, 暂且不用, 改成可见的
            }

            public static string Nickname {
                get { return HallLogic.m_selfinfo.Nickname; }
            }

            public static bool OnLine {
                get { return HallLogic.OnLine; }
            }

            public static uint ExpLv {
                get { return HallLogic.SelfExpLv; }
            }

            public static uint MinExp {
                get { return HallLogic.SelfMinExp; }
            }

            public static uint MaxExp {
                get { return HallLogic.SelfMaxExp; }
            }

            public static uint CurExp {
                get { return HallLogic.SelfCurExp; }
            }

            public static int Score {
                get { return HallLogic.SelfScore; }
            }

            public static long Honor {
                get { return HallLogic.SelfHonor; }
            }

            public static long Money {
                get { return HallLogic.m_selfinfo.iMoney; }
            }

            public static long GoldPoint {
                get { return HallLogic.SelfGoldPoint; }
            }

            public static int GoldIngots {
                get { return HallLogic.m_selfinfo.iGoldIngots; }
            }

            public static int DaShiFen {
                get { return HallLogic.SelfDaShiFen; }
            }

            public static long Coupon {
                get { return HallLogic.m_selfinfo.Coupon; }
            }

            public static long Gold {
                get { return HallLogic.m_selfinfo.Gold; }
            }

            public static long Jetton {
                get { return HallLogic.m_selfinfo.Jetton; }
            }

            public static long GoldBankDeposit {
                get { return HallLogic.m_selfinfo.GoldBankDeposit; }
            }

            public static long JettonBankDeposit {
                get { return HallLogic.m_selfinfo.JettonBankDeposit; }
            }

            public static ENUM_SEX Sex {
                get { return HallLogic.m_selfinfo.bySex == 0 ? ENUM_SEX.FEMALE : ENUM_SEX.MALE; }
            }

            public static int VipExpiredSeconds {
                get { return UserData.SecondsExpired; }
            }

            public static bool IsValidVip {
                get { return true; }            //! vip界面, 暂且不用, 改成可见的
            }

            public static int CurVipLv {
                get {
                    return HallLogic.NewVIPGrade;
                }
            }

            public static int NextVipLv {
                get {
                    if (CurVipLv == 7) {
                        return HallLogic.NewVIPGrade;
                    }
                    return HallLogic.NewVIPGrade + 1;
                }
            }

            public static int CurVipExp {
                get { return UserLoginData.iNewVIPPoint; }
            }

            public static int MaxVipExp {
                get {
                    try {
                        if (CurVipLv == 7) {
                            return HallLogic.m_vipLevelManager.vip_level_list[CurVipLv - 1].iNeedPoint;
                        }
                        return HallLogic.m_vipLevelManager.vip_level_list[CurVipLv].iNeedPoint;
                    } catch (Exception e) {
                        DebugLog.LogException("Get MaxVipExp Fail: ", e);
                        return CurVipExp;
                    }
                }
            }

            public static int UpVipNeedRecharge {
                get {
                    if (CurVipLv == 7) {
                        return 0;
                    }
                    int needMoney = HallLogic.m_vipLevelManager.vip_level_list[CurVipLv].iNeedMoney;
                    int needPoint = HallLogic.m_vipLevelManager.vip_level_list[CurVipLv].iNeedPoint;
                    int lackPoint = needMoney - Mathf.CeilToInt((float)needMoney / needPoint * CurVipExp);
                    return lackPoint;
                }
            }

            public static double VipExpiredTime {
                get { return UserLoginData.dbNewVIPExpireTime; }
            }
            public static bool VipIsOutdate {
                get { return false; }           //! vip界面, 暂且不用, 改成可见的
            }

            public static DateTime VipExpiredDateTime {
                get {
                    DateTime begin = DateTime.SpecifyKind(DateTime.Parse("1900/1/1"), DateTimeKind.Utc).AddHours(-8);
                    return begin.AddDays(UserLoginData.dbNewVIPExpireTime - 2.0).ToLocalTime();
                }
            }

            public static int NumDraw {
                get { return CommonInfo.iDraw; }
            }

            public static int NumWin {
                get { return CommonInfo.iWin; }
            }

            public static int NumLose {
                get { return CommonInfo.iLose; }
            }

            public static int NumTotal {
                get { return NumWin + NumDraw + NumLose; }
            }

            public static float RateWin {
                get { return NumWin * 1f / (NumTotal > 0 ? NumTotal : 1); }
            }

            public static bool ChangedAccount {
                get { return HallLogic.ChangedAccount; }
            }
            public static bool ChangedNickName {
                get { return HallLogic.ChangedNickName; }
            }
            public static bool ChangedPassword {
                get { return HallLogic.ChangedPassword; }
            }
            public static bool ChangedSex {
                get { return HallLogic.ChangedSex; }
            }

            public static bool IsBindMobile {
                get { return HallLogic.m_selfinfo.IsBindMobile; }
            }

            public static bool IsBindMac {
                get { return HallLogic.m_selfinfo.IsBindMac; }
            }

            public static bool IsBindWechat {
                get {
                    return HallLogic.m_selfinfo.IsBindWechat;
                }
            }

            public static string ThirdAvatarUrl {
                get { return HallLogic.m_selfinfo.ThirdAvatarUrl; }
            }

            public static string Country { get; set; }

            public static string Province { get; set; }

            public static string City { get; set; }

            public static string BindMobieNum = string.Empty;

            /// <summary> 头像框外观 </summary>
            public static int AvatarFrameId {
                get {
                    if (HallLogic.m_selfinfo.AvatarFrameId == 0) { HallLogic.m_selfinfo.AvatarFrameId = 700; } //若本地登录的时候, 则默认设置为VIP0
                    return HallLogic.m_selfinfo.AvatarFrameId;
                }
            }

            /// <summary> 是否实名认证过 </summary>
            public static bool HasAuthenticated {
                get {
                    return !HallLogic.m_selfinfo.IsNotRealName;
                }
            }

            public static string XmlInfo {
                get { return HallLogic.UserDataEx.XmlInfo; }
            }

            private static WPServer_CommonInfo_Res CommonInfo {
                get { return HallLogic.UserDataEx.CommonInfo; }
            }

            private static Plugin_UserData UserData {
                get { return HallLogic.UserDataEx.userData; }
            }

            private static SSelfInfo UserLoginData {
                get { return HallLogic.m_selfinfo; }
            }

            // 登录相关
            public static void SetAccount(string account) { }
            public static void SetPassword(string password)
            {
                TLogin login = TSingleton<TLogin>.Singleton;
                login.LoginInfos.Password = password;
                if (!IsThroughThirdInterfaceLogin)
                {
                    EM_LoginAccountType type = LoginModel.Singleton.LoginAccountType;
                    string account = type == EM_LoginAccountType.Name ? login.LoginInfos.UserName : login.LoginInfos.UserId.ToString();
                    LoginModel.Singleton.AddAccountInfo(type, DateTime.Now.Ticks, account, password);
                }
            }
            public static void SetPswMD5(string PswMD5) { }

            // 修改记录
            public static void SetChangedAccount() { HallLogic.ChangedAccount = true; }
            public static void SetChangedNickName() { HallLogic.ChangedNickName = true; }
            public static void SetChangedPassword() { HallLogic.ChangedPassword = true; }
            public static void SetChangedSex() { HallLogic.ChangedSex = true; }


            // 清除用户数据
            public static void ClearUserData() {
                HallLogic.ClearUserData();
            }
        }

        #endregion

        #endregion
        #region 房间信息

        public static ServerRoom GetRoomById(int roomId)
        {
            return RoomManager.Instance.GetRoomById(roomId);
        }

        public static bool IsJettonRoom {
            get {
                try {
                    return CurrentRoom.isJettonRoom;
                } catch (Exception ex) {
                    DebugLog.LogException("IsJettonRoom? Fail", ex);
                }
                return false;
            }
        }

        public static bool IsScoreRoom {
            get {
                try {
                    return CurrentRoom.isScoreRoom;
                } catch (Exception ex) {
                    DebugLog.LogException("IsScoreRoom? Fail", ex);
                }
                return false;
            }
        }
        //货币场
        public static bool IsMoneyRoom {
            get {
                try {
                    return CurrentRoom.isMoneyRoom;
                } catch (Exception ex) {
                    DebugLog.LogException("IsMoneyRoom? Fail", ex);
                }
                return false;
            }
        }

        public static bool IsGoldRoom {
            get {
                try {
                    return CurrentRoom.isGoldRoom;
                } catch (Exception ex) {
                    DebugLog.LogException("IsGoldRoom? Fail", ex);
                }
                return false;
            }
        }

        public static bool IsMatchRoom {
            get {
                try {
                    return CurrentRoom.isMatchRoom;
                } catch (Exception ex) {
                    DebugLog.LogException("IsMatchRoom? Fail", ex);
                }
                return false;
            }
        }

        public static int GetUsersCount(EM_NNRuleID rule, EM_FIELD_TYPE ft)
        {
            return RoomManager.Instance.GetUsersCount(rule, ft);
        }

        //最近一次游戏服务器掉线原因
        public static EM_GameServerCutReason GameServerCutReason { get; set; }

        #endregion

        #region

        internal static Dictionary<string, string> mDictKeyValue = new Dictionary<string, string>();
        public static string CbReadValueWithKey(string key, string value_default = "") {
            if (mDictKeyValue.ContainsKey(key)) {
                return mDictKeyValue[key];
            }
            return value_default;
        }

        public static void CbWriteValueWithKey(string key, string value) {
            Add(key, value);
        }
        internal static void ReadDict() {
            string strDict = ObscuredPrefs.GetString(KEY_DICT);
            CommModule.LogTime("=-=> load strDict: {0}", strDict);
            if (string.IsNullOrEmpty(strDict)) { return; }
            mDictKeyValue.Clear();
            string[] pairs = strDict.Split(SPLIT_DICT);
            foreach (string one in pairs) {
                string[] fields = one.Split(SPLIT_K_V);
                if (fields.Length < 2) { continue; }
                Add(fields[0], fields[1]);
            }
        }
        internal static void WriteDict() {
            StringBuilder sb = new StringBuilder();
            foreach (var v in mDictKeyValue) {
                sb.Append(string.Format("{0}{1}{2}{3}", v.Key.Trim(), SPLIT_K_V, v.Value.Trim(), SPLIT_DICT));
            }
            string strDict = sb.ToString();
            ObscuredPrefs.SetString(KEY_DICT, strDict);
            CommModule.LogTime("=-=> save strDict: {0}", strDict);
        }
        private const string KEY_DICT = "KEY_DICT";
        private const char SPLIT_DICT = ';';
        private const char SPLIT_K_V = '=';
        private static void Add(string key, string value) {
            lock (mDictKeyValue) {
                key = key.Trim();
                value = value.Trim();
                CommModule.LogTime("=-=> Add({0}, {1})", key, value);
                if (mDictKeyValue.ContainsKey(key)) {
                    mDictKeyValue[key] = value;
                } else {
                    mDictKeyValue.Add(key, value);
                }
            }
        }
        #endregion
        #region 其他
        public static bool IsReviewRecordChannel {
            get {
                return (UtilPartUrl.Channel == EM_Channel.review_record);
            }
        }
        public static bool IsReviewVersionChannel {
            get {
                return (UtilPartUrl.Channel == EM_Channel.review_version
                    || UtilPartUrl.Channel == EM_Channel.review_version2
                    || UtilPartUrl.Channel == EM_Channel.review_version3);
            }
        }
        public static bool IsGameCityChannel {
            get {
                return UtilPartUrl.IsGameCityChannel;
            }
        }
        public static string GetGameCopyRightNumber(string gameEName) {
            return UtilPartUrl.GetGameCopyRightNumber(gameEName);
        }
        #endregion
        #region base
        public override void Save()
        {

        }

        public override void Load()
        {
        }
        #endregion
    }
}
