/*
 * Holds the game's network and session settings and runs startup and post-login setup. InitData
 * passes IP lists, device info, channel and WeChat app id to Pub, then calls InitNetwork, which
 * hands the main and register server addresses to CommModule and registers a proxy with Pub only
 * when both proxy host and port are set. The MainSvrIp setter resolves a host name through DNS
 * except on iPhone. OnLoginSuccess resets the safe box, hall and SN, requests module data, calls
 * the virtual per-user hook, and uses the server id in the login reply to decide whether a
 * returning user is offered their room again.
 */
using System.Net;
using Eldeto.Common;
using UnityEngine.UI;
using UnityEngine;
using RenbeRio.Helper;
using RenbeRio.Modules;

namespace RenbeRio {
/// 所有游戏用到的配置都在这里，因为都是游戏相关，也有些系统相关
public class BaseGameConfig : IGameConfig {
    /// iOS应用编号
    public const string IOS_APP_ID = "YOUR_IOS_APP_ID";

    /// <summary>
    /// Protected, so instances come only from subclasses.
    /// </summary>
    protected BaseGameConfig() {
    }

    /// 来自链接游戏服的参数
    public ushort GameId { get; set; }

    public string Version { get; set; }

    /// 包名
    public string PkgName {get;set;}

    /// 渠道名
    public string ChannelName
    {
        get
        {
            // Read from HelperPlatform on every get; nothing is cached here.
            return HelperPlatform.GetChannelName();
        }
    }

    /**
     * ------------------网络连接需设置的参数
     */

	/// 主服务器IP地址
	private string _MainSvrIp = string.Empty;
	public string MainSvrIp
    {
        get { return _MainSvrIp; }
        set
        {
			// 如果需要转换，是否做变量缓存
            if(!IsIpAddress(value) && Application.platform != RuntimePlatform.IPhonePlayer) 
            {
                string ip = GetIpAddressWithDomain(value);
                // A failed lookup gives an empty string and empty input gives null, so in both
                // cases the original text is kept.
                if(!string.IsNullOrEmpty(ip)) {
                    value = ip;
                }
            }
            _MainSvrIp = value;
        }
    }
    /// 主服务器端口
	private ushort _MainSvrPort = 0;
	public ushort MainSvrPort {
		get { return _MainSvrPort; }
		set {
			_MainSvrPort = value;
		}
	}

    /// 注册服务器IP地址
	private string _RegisterSvrIp = "register.example";
	public string RegisterSvrIp {
		get { return _RegisterSvrIp; }
		set {
			_RegisterSvrIp = value;
		}
	}
    /// 注册服务器端口
	private ushort _RegisterSvrPort = 5050;
	public ushort RegisterSvrPort {
		get { return _RegisterSvrPort; }
		set {
			_RegisterSvrPort = value;
		}
	}

    /// 代理服务器地址
	private string _ProxySvrIp = string.Empty;
	public string ProxySvrIp {
		get { return _ProxySvrIp; }
		set {
			_ProxySvrIp = value;
		}
	}
    /// 代理服务器端口
	private ushort _ProxySvrPort = 7024;
	public ushort ProxySvrPort {
		get { return _ProxySvrPort; }
		set {
			_ProxySvrPort = value;
		}
	}

	/// Register授权IP地址列表
	public string IpListRegister { get; set;}

	/// 中心服授权IP地址列表
	public string IpListCenter { get; set;}

	private string _FixedIPs = "t.example;203.0.113.2;203.0.113.3;203.0.113.84;";

    /// 游戏类型
	private string _TGID = "javgame";

    /// 是否在线环境（测试/正式）
	public bool IsOutterNet = false;

    /// 当前版本是测试版本还是发布版本
    public EM_VersionType VersionEnvType;

    /// 是否处于断线重连状态
    bool _IsCutUserReturn = false;

    /// 是否处于游戏中
    bool _IsGaming = false;

    /// 设置网络层IP列表
    private void InitIpList()
    {
        // Uses whatever IpListRegister and IpListCenter hold now, so they must be assigned before
        // InitData runs.
        Pub.InitIpList(IpListRegister, IpListCenter);
    }

    public void InitData() {
        DebugLog.Log("InitData Start");

        // 初始化IP列表
        InitIpList();

        // 设备信息
        Pub.SetDeviceInfo(PermanentModel.MachineNumber, PermanentModel.DeviceBrand, PermanentModel.DeviceModel, PermanentModel.DeviceSysVer);
        Pub.SetChannel(GameId, UtilPartUrl.SortId, ChannelName);

		//微信开平台appId
		Pub.WECHAT_APPID = LoginModel.Singleton.WECHAT_APPID;

        DebugLog.Log("InitDeviceInfo------PkgName:{0}(GameId:{5})\n--------------------DeviceBrand:{1},DeviceModel:{2},DeviceSysVer:{3},MachineNumber:{4}\n--------------------ChannelName:{6},SortId:{7},WechatAppId:{8}",
            PkgName, 
            PermanentModel.DeviceBrand, PermanentModel.DeviceModel, PermanentModel.DeviceSysVer, PermanentModel.MachineNumber, GameId, 
            ChannelName, UtilPartUrl.SortId, Modules.LoginModel.Singleton.WECHAT_APPID);

        // InitNetwork reads MainSvrIp and the port fields, so these must also be set before
        // InitData; assigning them later has no effect until InitNetwork is called again.
        InitNetwork();

        Pub.RegDelegateForGetNetProvider((CbGetNetProviderType)HelperPlatform.getNetWork, (CbGetNetProviderType)HelperPlatform.getProvidersName);

    }

    /// 初始化网络数据
	public void InitNetwork() {

		prepareNetConfigParams();
		DebugLog.LogErr("InitNetwork --------{0}:{1};{2}:{3}",MainSvrIp, _MainSvrPort,_RegisterSvrIp,_RegisterSvrPort);
		// The backing fields are passed for the ports and register address, giving the same values
		// as the properties.
		CommModule.SetSvrIpPort(MainSvrIp, _MainSvrPort, _RegisterSvrIp, _RegisterSvrPort, 20160701u);
		// The proxy port defaults to 7024, so with an empty proxy host no proxy is registered.
		if (!string.IsNullOrEmpty(_ProxySvrIp) && _ProxySvrPort != 0) {
			Pub.SetProxyIpPort(_ProxySvrIp, _ProxySvrPort);
		}
	}

    /// android初始化
    public void InitAndroidConfig() {

    }

    /// 登陆成功后处理
    public void OnLoginSuccess(SCMLoginResult msg) {

        // 是否强制检查版本
		VersionModel.Singleton.NeedCheckVersion_BeforeLoginMustCheck = true;

        // 清理保险箱
        TSingleton<TSafeBox>.Singleton.Reset();
        Modules.SafeBoxController.Singleton.DoTask(TaskType.SAFEBOX_REQ_STATE);

        // 重置大厅（！清空数据前需先执行！）
        Modules.HallController.Singleton.Reset();

        // 重新生成SN
        HelperWebSN.NewSN();

        // 清理排行榜
        var rank = JYRankController.Instance;

        // 重置活动界面、邮件、签到
        Modules.ActivityController.Singleton.DoTask(TaskType.GET_ACTIVITY_TAB_INFO);
        // These requests go out one after another without waiting for the earlier ones to finish.
        Modules.JYMailController.Singleton.DoTask(TaskType.GET_MAIL_LIST);
        Modules.JYSignController.Singleton.DoTask(TaskType.GET_Sign_LIST);
        Modules.JYAvatarFrameController.Singleton.DoTask(TaskType.GET_AVATARFRAME_LIST);
        Modules.CouponExchangeController.Singleton.DoTask(TaskType.GET_EXCHANGE_ITEMS_LIST, new object[0]);
        
        // 重置商城
        Modules.ShopController.Singleton.DoTask(TaskType.INIT);

        // Vip请求
        CommModule.SendVipListReq();

        // 20170809 增加登陆事件
        OnLoginSuccess(PermanentModel.SelfInfo.UserID);

        // 是否在游戏中
        _IsCutUserReturn = (msg.UserData.serverID == 0) ? false : true;

        // 如果当前断线时在游戏界面，断开后重新加载游戏界面，会报错
        if (_IsCutUserReturn == true )
        { 
            // The room popup is shown only when the current scene is "Loading" and RoomManager
            // knows the room; a returning user in any other scene gets no popup here.
            if(HelperScene.GetCurrentSceneName()== "Loading" && Eldeto.Common.RoomManager.Instance.GetRoomById((int)msg.UserData.serverID) != null)
            {
                     Singleton<PopUpViewManager>.Instance.AddView(new BackToLockRoomPopView(true, (int)msg.UserData.serverID));
            }

               
        }
        else
        {
            // Only updated when serverID is 0; for a returning user _IsGaming keeps its previous
            // value.
            _IsGaming = HelperScene.CurrentIsGameScene();
        }

         //检查是否存在未完成订单
         AppleOrderRecoverer.CheckProcessingOrder();

        Debugger.Log("BaseGameConfig OnLoginSuccess Finish");

    }

    /// 20170809 增加登陆事件
    /// @userId：用户ID
    public virtual void OnLoginSuccess(uint userId) {
        
    }

    /// 20170815 增加游戏停止事件
    public virtual void OnStopGame() {
        
    } 

    // 校正网络参数
    private void prepareNetConfigParams() {
    }

    /// 判断是否IP地址
	protected static bool IsIpAddress(string address) {
        if(string.IsNullOrEmpty(address))
        {
            // Null or empty input is never treated as an IP.
            return false;
        }
		return System.Text.RegularExpressions.Regex.IsMatch(address, @"\d+\.\d+\.\d+\.\d+");
	}

    /// 获取域名解析后的地址
	protected static string GetIpAddressWithDomain(string domain) {
        if(string.IsNullOrEmpty(domain))
        {
            return null;
        }

        try
        {
            IPHostEntry entry = Dns.GetHostEntry(domain);
            // Only the first resolved address is used; an empty list throws here and falls into
            // the catch.
            IPAddress ip = entry.AddressList[0];
            DebugLog.Log("GetIpAddressWithDomain:domain_{0},ip_{1}",domain,ip.ToString());
		    return ip.ToString();
        }
        catch (System.Exception)
        {
            // Any lookup error yields an empty string, which the MainSvrIp setter treats as "keep
            // the host name".
            return string.Empty;
        }
	}

}
}
