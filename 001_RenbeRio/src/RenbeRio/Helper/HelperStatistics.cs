/*
 * Statistics hooks for scenes, pages, events, payments and items. Each event method formats its
 * arguments together with the current login path from the LoginPath singleton, as
 * "scene-name-path". Most of the remaining hooks have empty bodies. LoadAppScenes ends the old
 * page, starts the new one and records the transition. getPayID and getObjectPrice map string ids
 * to fixed numbers. LoginPath holds the login-path label, chosen by the most recent setLoginType
 * call.
 */
using UnityEngine;


namespace RenbeRio.Helper
{
    /// <summary>
    /// 统计工具
    /// </summary>
    public class HelperStatistics
    {
        /// <summary>
        /// Event-name constants for timed events that can be handed to onEventStart and onEventEnd.
        /// </summary>
        public const string LoadTime = "LoadTime";
        public const string LoginTime = "LoginTime";
        public const string EnterRoomTime = "EnterRoomTime";

        private const int PageStart = 1;
        private const int PageEnd = 2;
        private const int EventStart = 3;
        private const int EventEnd = 4;
        private const int Event = 5;


        /// <summary>
        /// 道具
        /// </summary>
        public const string Object_JinBi = "1";
        /// <summary>
        /// Item ids are strings, so getObjectPrice must receive the digit text, for example "2",
        /// and not the number.
        /// </summary>
        public const string Object_Laba = "2";
        public const string Object_BuQianKa = "3";
        public const string Object_JinQuan = "4";

        /// <summary>
        /// 奖励触发方式
        /// </summary>
        public const int Trigger_QianDao = 2;
        public const int Trigger_BaoXiang = 3;
        public const int Trigger_RenWu = 4;
        public const int Trigger_JiuJiJin = 5;
        public const int Trigger_DuiHuan = 6;
        public const int Trigger_HuoDong = 7;
        public const int Trigger_YinQu = 8;
        public const int Trigger_YouJian = 9;
        public const int Trigger_QiTianLi = 10;

        /// <summary>
        /// Static and never reset, so it flips only on the first addUserMoneyEvent call in the
        /// process.
        /// </summary>
        static bool hasAdded = false;

        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventID"></param>
        public static void addEvent(string eventID)
        {
        }

        /// <summary>
        /// 统计玩家金币数
        /// </summary>
        /// <param name="money"></param>
        public static void addUserMoneyEvent(string money)
        {
            // Only the first call changes state. Later calls find the flag already set.
            if (!hasAdded)
            {
                hasAdded = true;
            }
        }

        /// <summary>
        /// 统计弹出房间方式
        /// </summary>
        /// <param name="roomType"></param>
        public static void addRoomEvent(string scene, string roomType)
        {
            // Prefixes the room type with "room". addRoomEvent("Lobby", "2") becomes
            // addButtonEvent("Lobby", "room2").
            addButtonEvent(scene, "room" + roomType);
        }

        /// <summary>
        /// 统计UI
        /// </summary>
        /// <param name="UIName"></param>
        public static void addUIEvent(string UIName)
        {
        }

        /// <summary>
        /// 统计按钮按下
        /// </summary>
        /// <param name="name"></param>
        public static void addButtonEvent(string scene, string name)
        {
            // Joins with "-". With the initial login path this gives "Lobby-room2-default".
            string retVar = scene + "-" + name + "-" + LoginPath.getInstance().getLoginPath();
        }

        public static void addErrorEvent(string scene, string name)
        {
            string retVar = scene + "-" + name + "-" + LoginPath.getInstance().getLoginPath();
        }

        public static void addErrorCodeEvent(string scene, string name)
        {
            string retVar = scene + "-" + name + "-" + LoginPath.getInstance().getLoginPath();
        }

        public static void addLoadSceneEvent(string fromScene, string toScene)
        {
            // The from-scene comes before the to-scene, for example "Login-Lobby-AutoReg" after an
            // AutoRegister login that was not a first login.
            string retVar = fromScene + "-" + toScene + "-" + LoginPath.getInstance().getLoginPath();
        }

        /// <summary>
        /// 统计页面start 以便计算页面停留时间
        /// </summary>
        /// <param name="page"></param>
        public static void onPageStart(string page)
        {
        }

        /// <summary>
        /// 与onPageStart配对 统计页面结束
        /// </summary>
        /// <param name="page"></param>
        public static void onPageEnd(string page)
        {
        }

        /// <summary>
        /// 统计事件开始 计算某事件从start到end经历的时间
        /// </summary>
        /// <param name="eventID"></param>
        public static void onEventStart(string eventID)
        {
            // Only the login type goes into this string. eventID is not included.
            string retVar = "loginType=" + LoginPath.getInstance().getLoginPath();
        }

        /// <summary>
        /// 统计事件end 计算某事件从start到end经历的时间
        /// </summary>
        /// <param name="eventID"></param>
        public static void onEventEnd(string eventID)
        {
            string retVar = "loginType=" + LoginPath.getInstance().getLoginPath();
        }

        internal static void LoadAppScenes(string sceneName)
        {
            // Takes the current scene from HelperScene as the source scene.
            LoadAppScenes(HelperScene.GetCurrentSceneName(), sceneName);
        }

        internal static void LoadAppScenes( string fromSceneName, string sceneName)
        {
            // The old page is closed before the new one opens, so each page's end pairs with its
            // start before the transition is recorded.
            onPageEnd(fromSceneName);
            onPageStart(sceneName);
            addLoadSceneEvent(fromSceneName, sceneName);
        }

        public static int getPayID()
        {
            // Fixed to "alipayv2", so the chain below returns 2.
            string payType = "alipayv2";
            if (payType == null)
            {
                DebugLog.UnityLog("HelperStatistics getPayID payType == null");
                return 0;
            }

            // Comparisons are exact and case-sensitive. Unmatched names fall through to 0.
            if (payType.Equals("alipay") || payType.Equals("alipayv2"))
            {
                return 2;
            }
            if (payType.Equals("mobilemm"))
            {
                return 5;
            }
            if (payType.Equals("wo"))
            {
                return 6;
            }

            if (payType.Equals("egamepay") || payType.Equals("egamenew"))
            {
                return 7;
            }
            if (payType.Equals("sknew"))
            {
                return 21;
            }
            if (payType.Equals("ydjd"))
            {
                return 22;
            }
            if (payType.Equals("360") || payType.Equals("360new2015"))
            { // 360
                return 23;
            }
            if (payType.Equals("anzhi") || payType.Equals("anzhinew"))
            { // 安智
                return 24;
            }
            if (payType.Equals("baidu"))
            { // 百度
                return 25;
            }
            if (payType.Equals("oppo"))
            { // oppo
                return 26;
            }
            if (payType.Equals("gfan"))
            { // gfan
                return 27;
            }
            if (payType.Equals("mumayi"))
            { // 木蚂蚁
                return 28;
            }
            if (payType.Equals("sync"))
            { // 联想
                return 29;
            }
            if (payType.Equals("weixin"))
            { // 微信支付
                return 30;
            }
            if (payType.Equals("nduoa"))
            { // nduoa
                return 31;
            }
            if (payType.Equals("huawei"))
            { // 华为支付
                return 32;
            }
            return 0;
        }

        public static double getObjectPrice(string objectID)
        {
            // A null objectID throws here, because Equals is called on it.
            if (objectID.Equals(Object_JinBi))
            {
                return 0.0001;
            }
            if (objectID.Equals(Object_Laba))
            {
                return 10;
            }
            if (objectID.Equals(Object_BuQianKa))
            {

                return 5;
            }
            if (objectID.Equals(Object_JinQuan))
            {
                return 0.1;
            }
            // Unknown ids are logged as errors and priced at 1.
            DebugLog.UnityLogErr(" getObjectPrice  not found object {0}", objectID);
            return 1;
        }

        public static void uMUse(string item, int number)
        {
        }

        public static void uMBonus(string item, int number, int trigger)
        {
        }
    }

    /// <summary>
    /// Holds the login-path label used to tag statistics, in a single static instance created when
    /// the type is first used.
    /// </summary>
    public class LoginPath
    {
        private const string FirstAutoRegisterPath = "FirstAutoReg";
        private const string FirstJYLoginPath = "FirstJYAccount";
        private const string AutoRegisterPath = "AutoReg";
        private const string JYLoginPath = "JYAccount";

        public enum LoginType
        {
            AutoRegister, JYLogin, AutoLogin
        }

        static LoginPath instantce = new LoginPath();

        public LoginPath()
        {

        }
        internal static LoginPath getInstance()
        {
            return instantce;
        }

        private LoginType curLoginType;
        /// <summary>
        /// Keeps "default" until setLoginType is called with AutoRegister or JYLogin.
        /// </summary>
        private string loginPath="default";
        private bool autoLoginError = false;

        internal string getLoginPath()
        {
            return loginPath;
        }

        internal void setLoginType(LoginType loginType, bool firstLogin)
        {

            // The type is stored even for AutoLogin, but only AutoRegister and JYLogin change
            // loginPath. AutoLogin keeps whatever path was set before.
            curLoginType = loginType;
            if (firstLogin)
            {
                // First logins pick the "First" labels. setLoginType(JYLogin, true) gives
                // "FirstJYAccount", and setLoginType(JYLogin, false) gives "JYAccount".
                if (curLoginType == LoginType.AutoRegister)
                {
                    loginPath = FirstAutoRegisterPath;
                }
                else if (curLoginType == LoginType.JYLogin)
                {
                    loginPath = FirstJYLoginPath;
                }
            }
            else
            {

                if (curLoginType == LoginType.AutoRegister)
                {
                    loginPath = AutoRegisterPath;
                }
                else if (curLoginType == LoginType.JYLogin)
                {
                    loginPath = JYLoginPath;
                }
            }
        }
    }
}
