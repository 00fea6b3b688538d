/*
 * Boots the client from one MonoBehaviour. Awake sets up logging, the metrics socket, start-up
 * tracking, DOTween, the frame rate and input, then initialises the game controllers, starts the
 * lobby music and finally requests the Loading scene. Update pumps AsyncModel callbacks every
 * frame, and enabling or disabling the component unpauses or pauses TaskManager. The other methods
 * are Inspector context-menu entries that show views or fake server replies. Several of these
 * replies are converted to GBK bytes and handed to JsonMsgUnPacker.OnReceiveJsonMsg as though they
 * came from the network, either as one message or split into JsonSize chunks.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using BuryingPoint;
using BuryingPoint.Core;
using BuryingPoint.Network;
using BuryingPoint.Util;
using DG.Tweening;
using ICSharpCode.SharpZipLib.Zip;
using RenbeRio;
using RenbeRio.Core.Log;
using RenbeRio.Helper;
using RenbeRio.Manager;
using RenbeRio.Modules;
using RenbeRio.Sound;
using RenbeRio.SuperGold;
using RenbeRio.UI;
using RenbeRio.UI.Panel;
using Newtonsoft.Json;
using ProtoBuf;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using Random = System.Random;
using Screen = UnityEngine.Screen;
using System.Collections.Generic;
using UnityEngine.UI.Extensions;


[RequireComponent(typeof(DontDestoryMe))]
public class Launcher : MonoBehaviour
{
    /// <summary>
    /// Set only by the first Launcher to run Awake; any later instance leaves it pointing at that
    /// first one.
    /// </summary>
    public static Launcher Instance;
    void Awake()
    {
        UnityEngine.Debug.Log("Launch Awake: " + Application.platform);
        UnityEngine.Debug.Log("IsEmulator = " + HelperPlatform.IsEmulator());

        // Common gets the machine number and an ERROR-level logger before the socket connection
        // and the tracking launch that follow.
        Common.SetInfo(PermanentModel.MachineNumber);
        Common.SetLogger(new BRLog(), EM_LOG_LEVEL.ERROR);
        SocketManager.Instance.Connect("metrics.example", 9090);

        CommonManager.LaunchBuryingPoint();

        if (Instance == null)
        {
            Instance = this;
        }

        // Initialised before any of the views and controllers below are created.
        DOTween.Init();
        Application.targetFrameRate = 50;

        // GameConfig is handed to InitModel ahead of every controller Init, and PermanentView
        // joins the scene between JYInitController and LoginController.
        InitModel.GameConfigInstance = GameConfig.Instance;
        JYInitController.Singleton.Init();
        PermanentView.AddToScene();
        LoginController.Singleton.Init();
        HallController.Singleton.Init();
        ShopController.Singleton.Init();
        UserInfoController.Singleton.Init();
        RedPacketController.Singleton.Init();

        Singleton<AudioManager>.Instance.StartPlayLobbyMusic();

        Input.multiTouchEnabled = false;
        // -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on while the game runs.
        Screen.sleepTimeout = -1;

        UnityLog.Record();
        DebugLog.LogErr("Begin Start-up Statistics");
        HelperPlatform.SendStartStatistics();
        DebugLog.LogErr("End Start-up Statistics");

        GameObject registerUiEventGo = new GameObject("UIGlobalEventListener");
        registerUiEventGo.AddComponent<UGUIGlobalEventListener>();

        JYHallModel.Singleton.LastHallViewIsMain = true;

        var msgQueue = NetMsgQueue.Singleton;

        // Set before the Loading scene is requested, so whatever runs there sees a pending version
        // check and no return-to-login reason.
        VersionModel.Singleton.NeedCheckVersion_BeforeLoginMustCheck = true;
        LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.None;
        HelperScene.LoadScenes("Loading");

        UniWebViewLogger.Instance.LogLevel = UniWebViewLogger.Level.Off;
    }
    /// <summary>
    /// Runs once per frame on Unity's main thread and hands that thread to AsyncModel's queued
    /// callbacks.
    /// </summary>
    void Update()
    {
        Singleton<AsyncModel>.Instance.RunCallBackOnMainThread();
    }

    /// <summary>
    /// TaskManager's pause state follows this component: enabling it resumes tasks, and OnDisable
    /// pauses them again.
    /// </summary>
    private void OnEnable()
    {
        Singleton<TaskManager>.Instance.Pause = false;
    }

    private void OnDisable()
    {
        Singleton<TaskManager>.Instance.Pause = true;
    }

    /// <summary>
    /// ContextMenu entries appear in the Inspector's component menu; this one shows Panel_Tip with
    /// sample text, parented to the panel root.
    /// </summary>
    [ContextMenu("TipView")]
    void TipView()
    {
        var parent = Singleton<UIViewManager>.Instance.GetPanelRoot().gameObject;
        var tipView = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip", false);
        tipView.SetInfo(parent, "这是测试文字这是测试文字");
    }

    /// <summary>
    /// Runs the iOS client-success shop task with a new, empty AppleOrder; the Android entry below
    /// passes null instead.
    /// </summary>
    [ContextMenu("TestIOSRecharge")]
    void TestIOSRecharge()
    {
        ShopController.Singleton.DoTask(TaskType.SHOP_IOS_CLIENT_OKAY, new AppleOrder());
    }
    [ContextMenu("TestAndroidRecharge")]
    void TestAndroidRecharge()
    {
        ShopController.Singleton.DoTask(TaskType.SHOP_ANDROID_CLIENT_OKAY, null);
    }
    [ContextMenu("Toast")]
    void Toast()
    {
        ToastMgr.Show("这是测试文字这是测试文字，这是测试文字这是测试文字！这是测试文字这是测试文字？" +
            "Test里的阿萨德拉咯人房防守打法Test里的阿萨德拉咯人房防守打法Test里的阿萨德拉咯人房防守打法", 0.2f, 20, 2);
    }
    /// <summary>
    /// Builds a HINT_MSG_EX payload with string id 14, style 3 and one more flag bit, and delivers
    /// it locally through ActivityController.Notify.
    /// </summary>
    [ContextMenu("TestHintMsgEx")]
    void TextHintMsgEx()
    {
        WP_WPServer_Hint_Msg_Ex val = new WP_WPServer_Hint_Msg_Ex();
        val.strid = 14;
        val.styleid = 3;
        val.flag |= 0x2000;
        ActivityController.Singleton.Notify(NotifyType.HINT_MSG_EX, val);
    }

    [ContextMenu("TestHintMsgExConfimn")]
    void TestHintMsgExConfimn()
    {
        CommModule.SendHintMsgExConfirm(1, 1, 1, 1, 1, 1, 0, 0, 0, "Test里的阿萨德拉咯人房防守打法");
    }

    [ContextMenu("TestShareConfirm")]
    void TestShareConfirm()
    {
        CommModule.SendShareConfirm(string.Empty, JYHallModel.ShareRuleId);
    }

    [ContextMenu("TestSharePhoto")]
    void TestSharePhoto()
    {
    }	
    /// <summary>
    /// Four config texts are loaded, but only shareConfig is sent on; because it is a string, the
    /// string overload delivers it as a single chunk.
    /// </summary>
    [ContextMenu("TestJsonMsg")]
    void TestJsonMsg()
    {
        var matchConfig = Resources.Load<TextAsset>("Config/MatchConfig").text;
        var awardConfig = Resources.Load<TextAsset>("Config/AwardConfig").text;
        var matchDesConfig = Resources.Load<TextAsset>("Config/MatchDesConfig").text;
        var shareConfig = Resources.Load<TextAsset>("Config/ShareConfig").text;

        CreateJsonMsg(shareConfig, EM_JsonMsgType.Share);
    }

    [ContextMenu("ThirdLoginChange")]
    void ThirdLoginChange()
    {
        HallController.Singleton.Notify(NotifyType.THIRD_ACCOUNT_CHANGED);
    }

    /// <summary>
    /// Shows a two-button confirm dialog with a sample notice whose third line uses a rich-text
    /// colour tag.
    /// </summary>
    [ContextMenu("testver")]
    void testver()
    {
        string text = "亲爱的玩家朋友：\n" +
                      "\n  V2.0版已经停止维护！\n" +
                      "\n<color=#34663CFF>  请点击：“前往”按钮，下载安装最新的2.1版</color>\n" +
                      "\n  安装新版本后，可删除旧版本。" +
                      "\n  为您游戏带来不便，敬请谅解！";
       DialogMgr.ShowConfirmViewTwoBtn(text);
    }

    [ContextMenu("mail")]
    void GetMailData()
    {
        // Loads the emailJson text resource and delivers it unsplit as a GetMailListResp message.
        string emailJson = Resources.Load<TextAsset>("emailJson").text;
        CreateJsonMsg(emailJson, EM_JsonMsgType.GetMailListResp);
    }

    [ContextMenu("exchangeList")]
    void GetExchangeList()
    {
        // Hand-written coupon exchange list with product groups, delivered unsplit as
        // GetCouponExchangeListResp.
        string exchages =
            "{\"error\":\"\",\"code\":0,\"products\":{1\":[{\"pid\":1,\"facevalue\":70000,\"name\":\"7万金币 \",\"pay\":500,\"propid\":562,\"desc\":\"\"},{\"pid\":2,\"facevalue\":150000,\"name\":\"15万金币\",\"pay\":1000,\"propid\":562,\"desc\":\"\"},{\"pid\":3,\"facevalue\":320000,\"name\":\"32万金币\",\"pay\":2000,\"propid\":562,\"desc\":\"\"},{\"pid\":4,\"facevalue\":830000,\"name\":\"83万金币\",\"pay\":5000,\"propid\":562,\"desc\":\"\"},{\"pid\":5,\"facevalue\":1800000,\"name\":\"180万金币\",\"pay\":10000,\"propid\":562,\"desc\":\"\"},{\"pid\":6,\"facevalue\":9500000,\"name\":\" 950万金币\",\"pay\":50000,\"propid\":562,\"desc\":\"\"}],\"2\":[{\"pid\":1,\"facevalue\":5,\"name\":\"5元话费充值\",\"pay\":500,\"propid\":562,\"desc\":\"\"},{\"pid\":2,\"facevalue\":10,\"name\":\"10元话费充值\",\"pay\":1000,\"propid\":562,\"desc\":\"\"},{\"pid\":3,\"facevalue\":200,\"name\":\"200元话费充值\",\"pay\":2000,\"propid\":562,\"desc\":\"\"},{\"pid\":4,\"facevalue\":500,\"name\":\"500元话费充值\",\"pay\":5000,\"propid\":562,\"desc\":\"\"}],\"3\":[{\"pid\":1,\"facevalue\":300,\"name\":\"300元京东卡\",\"pay\":30000,\"propid\":562,\"desc\":\"\"},{\"pid\":2,\"facevalue\":500,\"name\":\"500元京东卡\",\"pay\":56000,\"propid\":562,\"desc\":\"\"}]}}";
        CreateJsonMsg(exchages, EM_JsonMsgType.GetCouponExchangeListResp);
    }

    [ContextMenu("exchangeRecord")]
    void GetExchangeRecord()
    {
        // Ten fake exchange records with Status values 1, 2, 0 and -1, sent as one
        // GetExchangeRecordResp message.
        string exchage =
            "[{\"Name\":\"300元京东卡\",\"create_time\":\"2018-10-23\",\"OrderID\":\"123456789\",\"Mobile\":\"12345678901\",\"Status\":1},{\"Name\":\"500元京东卡\",\"create_time\":\"2018-10-23\",\"OrderID\":\"123456789\",\"Mobile\":\"12345678901\",\"Status\":1},{\"Name\":\"300元京东卡\",\"create_time\":\"2018-10-23\",\"OrderID\":\"123456789\",\"Mobile\":\"12345678901\",\"Status\":1},{\"Name\":\"500元京东卡\",\"create_time\":\"2018-10-23\",\"OrderID\":\"123456789\",\"Mobile\":\"12345678901\",\"Status\":1},{\"Name\":\"15万金币\",\"create_time\":\"2018-10-23\",\"OrderID\":\"123456789\",\"Mobile\":\"12345678901\",\"Status\":2},{\"Name\":\"500元京东卡\",\"create_time\":\"2018-10-23\",\"OrderID\":123456789,\"Mobile\":\"12345678901\",\"Status\":0},{\"Name\":\"100元话费\",\"create_time\":\"2018-10-23\",\"OrderID\":\"123456789\",\"Mobile\":\"12345678901\",\"Status\":1},{\"Name\":\"300元京东卡\",\"create_time\":\"2018-10-23\",\"OrderID\":\"123456789\",\"Mobile\":\"12345678901\",\"Status\":-1},{\"Name\":\"300元京东卡\",\"create_time\":\"2018-10-23\",\"OrderID\":\"123456789\",\"Mobile\":\"12345678901\",\"Status\":1},{\"Name\":\"500元京东卡\",\"create_time\":\"2018-10-23\",\"OrderID\":\"123456789\",\"Mobile\":\"12345678901\",\"Status\":1}]";
        CreateJsonMsg(exchage, EM_JsonMsgType.GetExchangeRecordResp);
        
    }

    [ContextMenu("VipUpdate")]
    void VipUpdateTest()
    {
        string json = "{\"flag\":3,\"propType\":6}";
        CreateJsonMsg(json, EM_JsonMsgType.GetVipListResp);
    }

    [ContextMenu("exchangeStock")]
    void GetExchangeStock()
    {
        // Builds a Msg_Json_Resp, a different type from the Msg_Json_CS_Resp the helpers below
        // use, as chunk 1 of 1 and passes it straight to the unpacker.
        var json = "{\"error\":\"\",\"code\":0,\"stockCnt\":100";
        Msg_Json_Resp msg_Json_Resp = new Msg_Json_Resp();
        msg_Json_Resp.index = 1;
        msg_Json_Resp.count = 1;
        msg_Json_Resp.msgType = (byte)EM_JsonMsgType.GetExchangeRecordResp;
        msg_Json_Resp.json = Utils.Utf8StringToGBKBytes(json);
        msg_Json_Resp.jsonLen = (short)msg_Json_Resp.json.Length;
        JsonMsgUnPacker.Instance.OnReceiveJsonMsg(msg_Json_Resp);
    }

    [ContextMenu("exchage")]
    void Exchange()
    {
        // The three reward entries differ only in their text id, built by StringUtils.Contact from
        // "couponExc_" and 1, 5 and 16.
        string textId = StringUtils.Contact("couponExc_", 1);
        string textId1 = StringUtils.Contact("couponExc_", 5);
        string textId2 = StringUtils.Contact("couponExc_", 16);
        List<PropItem> dataList = new List<PropItem>
        {
              new PropItem(EM_RewardType.EM_RewardType_None, PropTypeId.None, "7万金币", string.Empty, 1, string.Empty,textId, "ExchangeAtlas")
              ,   new PropItem(EM_RewardType.EM_RewardType_None, PropTypeId.None, "7万金币", string.Empty, 1, string.Empty, textId1, "ExchangeAtlas")
              ,  new PropItem(EM_RewardType.EM_RewardType_None, PropTypeId.None, "7万金币", string.Empty, 1, string.Empty, textId2, "ExchangeAtlas")

        };
        RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<GetRewardView>("Panel_GetReward", false).SetReward(dataList);
    }

    [ContextMenu("getreward")]
    void getreward()
    {
        DialogMgr.ShowGetGoldAndCouponRewardView(10000, 100);
    }

    [ContextMenu("ToastClear")]
    void ToastClear()
    {
        ToastMgr.Clear();
    }

    [ContextMenu("Json")]
    void Json()
    {
        Dictionary<int, Dictionary<int, string>>   allData = new Dictionary<int, Dictionary<int, string>>
        {
            {1, new Dictionary<int, string> {{1, "1"}, {2, "1"}, {3, "1"},  {4, "1"} } },
            {2, new Dictionary<int, string> {{11, "1"}, {12, "1"}, {13, "1"},  {14, "1"} } },
            {3, new Dictionary<int, string> {{21, "1"}, {22, "1"}, {23, "1"},  {24, "1"} } },

        };
        // Keys are gathered first and removed after the inner loop, because removing from a
        // Dictionary while enumerating it makes the enumerator throw InvalidOperationException.
        List<int> delData = null;
        //遍历数据
        foreach (var dicData in allData)
        {
            foreach (var data in dicData.Value)
            {
                if(data.Key % 2 == 0) //偶数
                {
                    if(delData == null)
                    {
                        delData = new List<int>();
                    }
                    delData.Add(data.Key);
                }
            }
            // The list is cleared after each inner dictionary, so keys from one group are never
            // removed from the next; the result is {1,3}, {11,13}, {21,23}.
            if(delData != null)
            {
                for(int index = 0; index < delData.Count; index++)
                {
                    dicData.Value.Remove(delData[index]);
                }
                delData.Clear();
            }
        }
        Debug.Log("success");
    }

    [ContextMenu("RedPacketListJsonMsg")]
    void RedPacketListJsonMsg()
    {
        // Two items, both with Id 1 and RedPacketType 2, go through the object overload, which
        // serializes them with Json.NET before chunking.
        Json_RedPacketListResp json = new Json_RedPacketListResp();
        json.RedPacketLists = new List<RedPacketItem>();
        json.RedPacketLists.Add(new RedPacketItem()
        {
            Id = 1,
            RedPacketType = 2,  
        });
        json.RedPacketLists.Add(new RedPacketItem()
        {
            Id = 1,
            RedPacketType = 2,
        });
        CreateJsonMsg(json, EM_JsonMsgType.RedPacketListResp);
    }

    /// <summary>
    /// This method has no ContextMenu attribute; it fakes a successful red packet reward of 5000000
    /// gold.
    /// </summary>
    void TestRp()
    {
        Json_GetRedPacketRewardResp rp = new Json_GetRedPacketRewardResp();
        rp.Status = 0;
        rp.errorStr = string.Empty;
        rp.PropItems = new List<PropItem>();
        rp.PropItems.Add(new PropItem(EM_RewardType.Gold, PropTypeId.None, string.Empty, string.Empty, 5000000, string.Empty, string.Empty, string.Empty));
        CreateJsonMsg(rp, EM_JsonMsgType.GetRedPacketRewardResp);
    }

    [ContextMenu("WebShare")]
    void WebShare()
    {
        // Each GetMD5SingleStr call writes a fresh timeNow, so each query string pairs its hash
        // with its own time; both strings are only logged.
        long timeNow;
        string md5 = StringUtils.Contact("http://www.baidu.com", 
            "?uid=", RenbeRio.Modules.PermanentModel.CurrentUserId_uint,
              "&str=", MD5Helper.GetMD5SingleStr(RenbeRio.Modules.PermanentModel.CurrentUserId, out timeNow),
              "&time=", timeNow, "&mac=", RenbeRio.Modules.PermanentModel.MachineNumber, "&sortId=", (int)UtilPartUrl.Channel, "&ver=", RenbeRio.Singleton<VersionManager>.Instance.LocalVersionInfo.ShowVersion);
        UnityEngine.Debug.Log(md5);
       
        string url1 = StringUtils.Contact("http://download.example","?uid=", RenbeRio.Modules.PermanentModel.CurrentUserId_uint,
              "&str=", MD5Helper.GetMD5SingleStr(RenbeRio.Modules.PermanentModel.CurrentUserId, out timeNow), "&time=", timeNow);
        UnityEngine.Debug.Log(url1);

    }

    [ContextMenu("TestRank")]
    void TestRank()
    {
        // Loads the RankTest config and sends it through the chunking path, since a ranking reply
        // may be longer than one JsonSize part.
        TextAsset testData = Singleton<ResourceManager>.Instance.LoadConfig("RankTest");
        CreateJsonMsg3(testData.text, EM_JsonMsgType.GetRankingList);
    }
    /// <summary>
    /// Splits GBK bytes into JsonSize parts numbered from 1. With JsonSize N and 2N+10 bytes, count
    /// is 3: parts 1 and 2 copy N bytes from offsets 0 and N, and part 3 copies 10 bytes from 2N.
    /// Exactly 2N bytes still gives count 3, with a last part of length 0.
    /// </summary>
    static void CreateJsonMsg3(string json, EM_JsonMsgType type)
    {
        byte[] d = Utils.Utf8StringToGBKBytes(json);
        int count = d.Length / JsonMsgUnPacker.JsonSize + 1;
        for (byte i = 1; i <= count; i++)
        {
            // A fresh zeroed buffer for every part, so bytes past jsonLen in the last part stay 0.
            byte[] json_part = new byte[JsonMsgUnPacker.JsonSize];
            Msg_Json_CS_Resp msg = new Msg_Json_CS_Resp();
            msg.index = i;
            msg.count = (byte)count;
            msg.msgType = (byte)type;
            if (i != count)
            {
                Array.Copy(d, JsonMsgUnPacker.JsonSize * (i - 1), json_part, 0, JsonMsgUnPacker.JsonSize);
                msg.json = json_part;
                msg.jsonLen = JsonMsgUnPacker.JsonSize;
            }
            else
            {
                // Whatever is left after the full parts; always between 0 and JsonSize-1.
                int lastlen = d.Length - JsonMsgUnPacker.JsonSize * (i - 1);
                Array.Copy(d, JsonMsgUnPacker.JsonSize * (i - 1), json_part, 0, lastlen);
                msg.json = json_part;
                msg.jsonLen = (short)lastlen;
            }
            JsonMsgUnPacker.Instance.OnReceiveJsonMsg(msg);
        }
    }

    /// <summary>
    /// Same chunking as CreateJsonMsg3, but msg is first serialized with Json.NET. Calls from
    /// instance methods with a string argument pick the string overload instead.
    /// </summary>
    static void CreateJsonMsg(object msg, EM_JsonMsgType type)
    {
        string json = JsonConvert.SerializeObject(msg);
        byte[] d = Utils.Utf8StringToGBKBytes(json);
        int count = d.Length / JsonMsgUnPacker.JsonSize + 1;
        for (byte i = 1; i <= count; i++)
        {
            byte[] json_part = new byte[JsonMsgUnPacker.JsonSize];
            Msg_Json_CS_Resp msg1 = new Msg_Json_CS_Resp();
            msg1.index = i;
            msg1.count = (byte)count;
            msg1.msgType = (byte)type;
            if (i != count)
            {
                Array.Copy(d, JsonMsgUnPacker.JsonSize * (i - 1), json_part, 0, JsonMsgUnPacker.JsonSize);
                msg1.json = json_part;
                msg1.jsonLen = JsonMsgUnPacker.JsonSize;
            }
            else
            {
                int lastlen = d.Length - JsonMsgUnPacker.JsonSize * (i - 1);
                Array.Copy(d, JsonMsgUnPacker.JsonSize * (i - 1), json_part, 0, lastlen);
                msg1.json = json_part;
                msg1.jsonLen = (short)lastlen;
            }
            JsonMsgUnPacker.Instance.OnReceiveJsonMsg(msg1);
        }
    }

    /// <summary>
    /// Sends the whole text as part 1 of 1 without splitting; jsonLen is a short, so the GBK length
    /// has to fit in 32767.
    /// </summary>
    void CreateJsonMsg(string json, EM_JsonMsgType type)
    {
        Msg_Json_CS_Resp msg = new Msg_Json_CS_Resp();
        msg.index = 1;
        msg.count = 1;
        msg.msgType = (byte)type;
        msg.json = Utils.Utf8StringToGBKBytes(json);
        msg.jsonLen = (short)msg.json.Length;
        JsonMsgUnPacker.Instance.OnReceiveJsonMsg(msg);
    }

    void DNSParse()
    {
    }

    /// <summary>
    /// Static, so no Launcher instance is needed. Sends five rank lists: two FishRate lists with
    /// gold rewards, two GunRate lists and one DayActive list with head-frame rewards.
    /// </summary>
    public static void TestUnitRank()
    {
        TestCreateMsg(EM_HallRankType.FishRate, 1,
            "噢噢噢噢", 90000001, 150000, 1300, true);

        TestCreateMsg(EM_HallRankType.FishRate, 2,
            "嗷嗷嗷嗷", 90000001, 150000, 1300, true);
       
        TestCreateMsg(EM_HallRankType.GunRate, 236,
            "哈哈哈哈", 90000001, 4000000, 1300, false);

        TestCreateMsg(EM_HallRankType.GunRate, 258,
            "哦哦哦哦", 90000001, 3000000, 1300, false);

        TestCreateMsg(EM_HallRankType.DayActive, 0,
            "咩咩咩咩", 90000001, 10000000, 1300, false);
    }
    /// <summary>
    /// Builds a fake rank reply of 20 users and delivers it through the chunking path.
    /// </summary>
    static void TestCreateMsg(EM_HallRankType mainType, int subType,
        string name, int uid, int propNum, int money, bool gold = true)
    {
        string id = StringUtils.Contact(1, "_", 1);
        Json_RankListResp json = new Json_RankListResp();
        json.status = 0;
        json.error = string.Empty;
        json.RankType = mainType;
        json.SubType = subType;
        json.UserInfo = new List<HallRankUserInfo>();
        // i runs 1 to 20 and equals rankNo, so (21 - i) counts down from 20 to 1.
        for (int i = 1; i < 21; i++)
        {
            PropItem prop = null;
            if (gold)
            {
                // Gold reward scales with rank: propNum 150000 gives 3000000 at rank 1 and 150000
                // at rank 20.
                prop = new PropItem(EM_RewardType.Gold, PropTypeId.None, propNum + "金币",
                    string.Empty, propNum * (21 - i), string.Empty, string.Empty, string.Empty);
            }
            else
            {
                // Head-frame id cycles 700 to 707 with i % 8: rank 1 gets 701, rank 8 gets 700.
                prop = new PropItem(EM_RewardType.EM_RewardType_HeadBorder, (PropTypeId)(700+i%8), "头像框", "头像框",
                   1, string.Empty, string.Empty, string.Empty);
            }
            // With money 1300, rank 1 shows 20001300 and rank 20 shows 1001300; userId is uid plus
            // the rank.
            json.UserInfo.Add(new HallRankUserInfo
            {
                nickName = name,
                money = money + 1000000 * (21 - i),
                logoFrame = 700+i%8,
                userId = uid + i,
                userLogo = i.ToString(),
                rankNo = i,
                reward = prop
            });
        }
        // HallRankManager is prepared for this type and subtype before the reply is dispatched.
        HallRankManager.Instance.InitDicData(json.RankType, json.SubType);
        CreateJsonMsg(json, EM_JsonMsgType.GetRankingList);
    }
}
