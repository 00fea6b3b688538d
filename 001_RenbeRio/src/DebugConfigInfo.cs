/*
 * Plain holder of switches and limits, each a public field with no logic: the booleans show or
 * hide features and the integers carry registration limits and a bank rule type.
 */
using RenbeRio;
using Eldeto.Common;
using UnityEngine;

public class DebugConfigInfo
{
    //是否调整ios支付顺序
    public bool Debug_iOSExpOrder;
    public bool ShowAddMe;                          //试玩账号是否显示‘我’的按钮
    public bool ShowService;                        //是否显示客服
    public bool ShowSignIn;                         //登陆后是否显示签到
    public bool ShowNotice;                         //是否显示公告
    public bool ShowCoupon;                         //是否显示活动券                        
    public bool ShowMoreActivity;                   //是显示活动
    public bool NeedAuthenBeforeRecharge;           //是否需要在进行充值的时候强制要求绑定支付宝账号
    public bool HideRank;                           //隐藏排名
    public bool ShowMsg;                            //显示最新消息模块
    public bool HideChat;                           //隐藏聊天框
    public bool ShowWechatBindCode;                 //显示微信绑码按钮
    public int AbnormalRegLimitTime;                //分钟
    public bool ShowSportsQuiz;                     //是否显示体育竞猜
    public bool LoadRoomJson;                       //是否加载房间列表json
    public int AbnormalRegLimitCount;               //禁止限时间内允许注册的次数
    /// <summary>
    /// An integer type code; nothing here limits its range or defines its values.
    /// </summary>
    public int BankLimit;                           //银行逻辑限制类型
}
