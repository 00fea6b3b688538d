using UnityEngine;

namespace RenbeRio.Helper
{
    /// <summary>
    /// The bridge to the native side of the phone. In the desktop player there is no native side:
    /// device facts come from the machine, and the phone SDKs (third-party login, share, album, apk
    /// install, statistics) are not available, so those calls are logged and start nothing, and no
    /// callback arrives. WeChat is the WeChat stand-in: installed, and its login and web page share
    /// answering, only while a user is signed in to it; the pay apps are the pay apps' stand-in.
    /// </summary>
    public static class HelperPlatform
    {
        static readonly string TAG = "HelperPlatform";

        /// <summary>
        /// The channel the code treats as the default (UtilPartUrl.Channel); a desktop build
        /// carries no channel of its own.
        /// </summary>
        static readonly string DefaultChannel = "solravan";

        static void NotAvailable(string call)
        {
            DebugLog.LogErr("{0}.{1}: not available on {2}", TAG, call, Application.platform);
        }

        #region 设备信息
        /// <summary>
        /// The desktop player runs on the machine itself, not in a phone emulator.
        /// </summary>
        public static bool IsEmulator()
        {
            return false;
        }

        /// <summary>
        /// A desktop machine has no IMEI or MEID.
        /// </summary>
        public static string GetIMEI()
        {
            return string.Empty;
        }

        public static string GetBundleId()
        {
            return Application.identifier;
        }

        public static string GetChannelName()
        {
            return DefaultChannel;
        }

        /// <summary>
        /// A desktop build has no separate integer version code: it is the major number of the
        /// build's version name ("1.0" gives 1).
        /// </summary>
        public static int GetVersionCode()
        {
            string version = Application.version ?? string.Empty;
            int dot = version.IndexOf('.');
            int code;
            int.TryParse(dot < 0 ? version : version.Substring(0, dot), out code);
            return code;
        }

        public static string GetVersionName()
        {
            return Application.version;
        }

        /// <summary>
        /// A desktop machine reports no phone brand.
        /// </summary>
        public static string GetPhoneBrand()
        {
            return string.Empty;
        }

        /// <summary>
        /// Empty, so PermanentModel.DeviceModel falls back to SystemInfo.deviceModel.
        /// </summary>
        public static string GetPhoneType()
        {
            return string.Empty;
        }

        public static string GetSystemVersion()
        {
            return SystemInfo.operatingSystem;
        }

        /// <summary>
        /// Battery level 0-100; a desktop machine runs on mains power.
        /// </summary>
        public static int GetPower()
        {
            return 100;
        }

        /// <summary>
        /// The network type as EM_NET_TYPE: none, or wifi for a local network, or mobile data.
        /// </summary>
        public static int getNetWork()
        {
            switch (Application.internetReachability)
            {
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    return (int)Eldeto.Common.EM_NET_TYPE.WIFI;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    return (int)Eldeto.Common.EM_NET_TYPE.DT4G;
                default:
                    return (int)Eldeto.Common.EM_NET_TYPE.NONE;
            }
        }

        /// <summary>
        /// The mobile carrier as EM_PROVIDER_TYPE; a desktop machine has none.
        /// </summary>
        public static int getProvidersName()
        {
            return (int)Eldeto.Common.EM_PROVIDER_TYPE.NONE;
        }

        /// <summary>
        /// The phone keeps the machine code in its native storage; the desktop player has none, and
        /// the code keeps its own copy in PermanentModel.
        /// </summary>
        public static void setMachineCode(string machineCode)
        {
        }

        /// <summary>
        /// The WeChat app id is configured in the phone's WeChat SDK; there is none here.
        /// </summary>
        public static string GetWechatAppId()
        {
            return string.Empty;
        }

        public static bool HasWeChatInstalled()
        {
            return WeChat.WeChatSdk.IsInstalled;
        }
        #endregion

        #region 应用
        /// <summary>
        /// The desktop player shows no native splash screen.
        /// </summary>
        public static void HideSplash()
        {
        }

        public static void SendStartStatistics()
        {
            NotAvailable("SendStartStatistics");
        }

        /// <summary>
        /// An apk cannot be installed here, so this reports failure.
        /// </summary>
        public static bool InstallApk(string path, string apkName)
        {
            NotAvailable("InstallApk");
            return false;
        }

        public static void CopyToClipboard(string text)
        {
            NotAvailable("CopyToClipboard");
        }
        #endregion

        #region SDK
        public static void Login(string objName, string callBack, string loginType)
        {
            if (loginType == UtilPartUrl.LoginThirdType2String(Eldeto.Common.EM_LoginType3rd.ByWeChat) && WeChat.WeChatSdk.IsInstalled)
            {
                WeChat.WeChatSdk.Login(objName, callBack);
                return;
            }
            NotAvailable("Login");
        }

        public static void buy(int payWay, string order, string objName, string callBack)
        {
            PayApps.PaySdk.Buy(payWay, order, objName, callBack);
        }

        public static void SharePhoto(string objName, string callBack, SharePlatform platform, byte[] image, string des)
        {
            NotAvailable("SharePhoto");
        }

        public static void SharePhoto(string objName, string callBack, SharePlatform platform, string imgUrl, string des)
        {
            NotAvailable("SharePhoto");
        }

        public static void ShareWebpage(string objName, string callBack, SharePlatform platform, string url, string title, string des)
        {
            ShareWebpage(objName, callBack, platform, url, null, title, des);
        }

        public static void ShareWebpage(string objName, string callBack, SharePlatform platform, string url, string imgUrl, string title, string des)
        {
            if ((platform == SharePlatform.WechatSession || platform == SharePlatform.WechatTimeline) && WeChat.WeChatSdk.IsInstalled)
            {
                WeChat.WeChatSdk.ShareWebpage(objName, callBack, (int)platform);
                return;
            }
            NotAvailable("ShareWebpage");
        }

        public static void ScanFile(string filePath, string objName, string callBack)
        {
            NotAvailable("ScanFile");
        }
        #endregion
    }
}
