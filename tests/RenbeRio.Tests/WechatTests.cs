using System;
using System.Collections.Generic;
using System.IO;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Modules;
using UnityEngine;
using WeChat;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What one WeChat run showed, handed back from the run's own application domain.
    /// </summary>
    [Serializable]
    public sealed class WechatResult
    {
        public bool LoginViewShown;
        public bool NotInstalledStaysOnLoginView;
        public bool HallUp;
        public uint UserId;
        public bool IsBindWechat;
        public bool IsLastWeChatLogin;
        public string WeChatOpenId;
        public bool BindViewShown;
        public bool BindViewClosed;
        public long GoldGained;
        public string NickName;
        public bool ResultViewShown;
        public int NextLoginThirdType;
        public int OtherNextLoginThirdType;
        public bool ShareViewShown;
        public long GoldGainedSignedOut;
        public List<string> Toasts;
        public string NotInstalledText;
        public string Output;
    }

    /// <summary>
    /// The host's loop on a phone (the platform the WeChat calls are made on), with the hall
    /// stand-in and the WeChat stand-in in the run's own application domain, as they share the
    /// sign-in service there.
    /// </summary>
    public sealed class WechatRun : MarshalByRefObject
    {
        public const uint UserId = 700200u;
        public const uint OtherUserId = 700201u;
        public const string OpenId = "wx-open-700200";
        public const string WeChatNick = "微信玩家";

        /// <summary>
        /// From the login view, JYLoginView's WeChat button with nobody signed in to WeChat, then
        /// with a user signed in whose open id the hall has bound to the account.
        /// </summary>
        public WechatResult LogIn(string urlPrefix, string persistent)
        {
            StringWriter output = new StringWriter();
            WechatResult result = new WechatResult();
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", UserId, "Player", 1000) }))
            {
                hall.AddBuiltInGames();
                hall.BindWechat(UserId, OpenId);
                hall.Start();
                HostLoop host = HostRuns.Start(urlPrefix, hall.Port, persistent, null, null, output);
                result.LoginViewShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Login"), 60);
                if (result.LoginViewShown)
                {
                    EngineLoop.Platform = RuntimePlatform.Android;
                    HostRuns.Tap(host, "Panel_Login", "Button_WechatLogin");
                    host.RunUntil(() => false, 1);
                    result.NotInstalledStaysOnLoginView = HostLoop.PanelIsShowing("Panel_Login")
                        && !(TSingleton<TLogin>.Singleton.ThirdLoginInfos is WeChatLoginInfo);

                    WeChatService.SignIn(OpenId, WeChatNick);
                    HostRuns.Tap(host, "Panel_Login", "Button_WechatLogin");
                    result.HallUp = host.RunUntil(() => host.HallIsUp, 60);
                    result.UserId = HallLogic.m_selfinfo.dwUserID;
                    result.IsBindWechat = HallLogic.m_selfinfo.IsBindWechat;
                    result.IsLastWeChatLogin = LoginModel.Singleton.IsLastWeChatLogin;
                    result.WeChatOpenId = LoginModel.Singleton.WeChat_OpenId;
                }
                Finish(host, output, result);
            }
            return result;
        }

        /// <summary>
        /// From the hall of a saved login, JYHallView's WeChat button and WechatBindView's reward
        /// button with a user signed in to WeChat (whose open id, when taken, the hall has bound to
        /// another account: then WechatBindResultView's confirm button); then the account's next
        /// login, and the other account's.
        /// </summary>
        public WechatResult Bind(string urlPrefix, string persistent, bool openIdTaken)
        {
            StringWriter output = new StringWriter();
            WechatResult result = new WechatResult();
            HallAccount account = new HallAccount("player1", "secret", UserId, "Player", 1000);
            HallAccount other = new HallAccount("player2", "secret", OtherUserId, "Other", 1000);
            using (HallServer hall = new HallServer(new[] { account, other }))
            {
                hall.AddBuiltInGames();
                if (openIdTaken)
                {
                    hall.BindWechat(other.UserId, OpenId);
                }
                hall.Start();
                HostLoop host = HostRuns.Start(urlPrefix, hall.Port, persistent, account.Name, account.Password, output);
                result.HallUp = host.RunUntil(() => host.HallIsUp, 60);
                if (result.HallUp)
                {
                    EngineLoop.Platform = RuntimePlatform.Android;
                    WeChatService.SignIn(OpenId, WeChatNick);
                    long gold = HallLogic.m_selfinfo.Gold;
                    HostRuns.Tap(host, "Panel_Hall", "Button_wechat");
                    result.BindViewShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_BindWechat"), 10);
                    HostRuns.Tap(host, "Panel_BindWechat", "Button_GetReward");
                    if (openIdTaken)
                    {
                        result.ResultViewShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_BindWechatResult"), 30);
                        HostRuns.Tap(host, "Panel_BindWechatResult", "Button_Confirm");
                    }
                    host.RunUntil(() => HallLogic.m_selfinfo.IsBindWechat && HallLogic.m_selfinfo.Gold != gold, 30);
                    result.IsBindWechat = HallLogic.m_selfinfo.IsBindWechat;
                    result.BindViewClosed = !HostLoop.PanelIsShowing("Panel_BindWechat");
                    result.GoldGained = HallLogic.m_selfinfo.Gold - gold;
                    result.NickName = HallLogic.m_selfinfo.Nickname;
                }
                Finish(host, output, result);

                result.NextLoginThirdType = NextLoginThirdType(account);
                result.OtherNextLoginThirdType = NextLoginThirdType(other);
            }
            return result;
        }

        /// <summary>
        /// Logged in with WeChat, the hall's share button and the share view's friend button: with
        /// the user signed in to WeChat, then with nobody signed in.
        /// </summary>
        public WechatResult Share(string urlPrefix, string persistent)
        {
            StringWriter output = new StringWriter();
            WechatResult result = new WechatResult();
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", UserId, "Player", 1000) }))
            {
                hall.AddBuiltInGames();
                hall.BindWechat(UserId, OpenId);
                hall.ShareRules[0] = new Json_ShareInfo { Key = 0, HasReward = true, Des = "分享", AwardItems = new List<AwardInfo> { new AwardInfo { AwardType = EM_AwardType.Gold, count = 500, des = "金币" } } };
                hall.Start();
                HostLoop host = HostRuns.Start(urlPrefix, hall.Port, persistent, null, null, output);
                if (host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Login"), 60))
                {
                    EngineLoop.Platform = RuntimePlatform.Android;
                    WeChatService.SignIn(OpenId, WeChatNick);
                    HostRuns.Tap(host, "Panel_Login", "Button_WechatLogin");
                    result.HallUp = host.RunUntil(() => host.HallIsUp, 60);
                }
                if (result.HallUp)
                {
                    long gold = HallLogic.m_selfinfo.Gold;
                    HostRuns.Tap(host, "Panel_Hall", "Btn_share");
                    result.ShareViewShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Share"), 10);
                    HostRuns.Tap(host, "Panel_Share", "Button_Friend");
                    host.RunUntil(() => HallLogic.m_selfinfo.Gold != gold, 30);
                    result.GoldGained = HallLogic.m_selfinfo.Gold - gold;

                    WeChatService.SignOut();
                    gold = HallLogic.m_selfinfo.Gold;
                    HostRuns.Tap(host, "Panel_Share", "Button_Friend");
                    host.RunUntil(() => false, 2);
                    result.GoldGainedSignedOut = HallLogic.m_selfinfo.Gold - gold;
                    result.Toasts = HostRuns.Toasts();
                    result.NotInstalledText = RenbeRio.Helper.HelperConfig.Get("wechat_not_install");
                }
                Finish(host, output, result);
            }
            return result;
        }

        private static int NextLoginThirdType(HallAccount account)
        {
            NetMsgQueue.Clear();
            CommModule.Login(CommonLoginTests.NameLogin(account.Name, account.Password));
            SCMLoginResult next = HallFixture.WaitFor<SCMLoginResult>(30000);
            return next.Success ? next.UserData.wThirdLoginType : -1;
        }

        private static void Finish(HostLoop host, StringWriter output, WechatResult result)
        {
            HostRuns.Shutdown(host);
            result.Output = output.ToString();
        }
    }

    public class WechatTests
    {
        /// <summary>
        /// With nobody signed in to WeChat the login view's WeChat button finds no WeChat and starts
        /// no login; signed in, WeChat's code logs in the account its open id is bound to, through
        /// the auto-login view to the hall, with the open id and tokens the lobby answered.
        /// </summary>
        [Fact]
        public void WechatLogin_LogsInTheBoundAccount_NotWithNobodySignedIn()
        {
            WechatResult shown = HostRuns.WithDownload<WechatRun, WechatResult>((run, url, persistent) => run.LogIn(url, persistent));

            Assert.True(shown.LoginViewShown, shown.Output);
            Assert.True(shown.NotInstalledStaysOnLoginView, shown.Output);
            Assert.True(shown.HallUp, shown.Output);
            Assert.Equal(WechatRun.UserId, shown.UserId);
            Assert.True(shown.IsBindWechat);
            Assert.True(shown.IsLastWeChatLogin);
            Assert.Equal(WechatRun.OpenId, shown.WeChatOpenId);
        }

        /// <summary>
        /// The bind view's reward button binds the account to the signed-in WeChat user: the view
        /// closes, the account takes the WeChat nick name and the bind reward, and its next login
        /// carries WeChat's third-party login type.
        /// </summary>
        [Fact]
        public void WechatBind_BindsTheAccountAndPaysTheReward()
        {
            WechatResult shown = HostRuns.WithDownload<WechatRun, WechatResult>((run, url, persistent) => run.Bind(url, persistent, false));

            Assert.True(shown.HallUp, shown.Output);
            Assert.True(shown.BindViewShown, shown.Output);
            Assert.True(shown.IsBindWechat, shown.Output);
            Assert.True(shown.BindViewClosed);
            Assert.Equal(2000, shown.GoldGained);
            Assert.Equal(WechatRun.WeChatNick, shown.NickName);
            Assert.Equal((int)EM_LoginType3rd.ByWeChat, shown.NextLoginThirdType);
        }

        /// <summary>
        /// A WeChat user already bound to another account: the bind answer names that account and
        /// opens the bind result view, whose confirm binds the WeChat user to this account instead.
        /// </summary>
        [Fact]
        public void WechatBind_OfAWechatBoundElsewhere_MovesTheBindingOnConfirm()
        {
            WechatResult shown = HostRuns.WithDownload<WechatRun, WechatResult>((run, url, persistent) => run.Bind(url, persistent, true));

            Assert.True(shown.ResultViewShown, shown.Output);
            Assert.True(shown.IsBindWechat, shown.Output);
            Assert.Equal(2000, shown.GoldGained);
            Assert.Equal((int)EM_LoginType3rd.ByWeChat, shown.NextLoginThirdType);
            Assert.Equal(0, shown.OtherNextLoginThirdType);
        }
    
        /// <summary>
        /// The hall's share, logged in with WeChat: the WeChat stand-in takes it and calls the game
        /// back, whose share confirm pays the share rule's reward; with nobody signed in to WeChat
        /// the share view stops at its "not installed" notice and nothing is paid.
        /// </summary>
        [Fact]
        public void Share_PaysTheRulesReward_NotWithNobodySignedIn()
        {
            WechatResult shown = HostRuns.WithDownload<WechatRun, WechatResult>((run, url, persistent) => run.Share(url, persistent));

            Assert.True(shown.HallUp, shown.Output);
            Assert.True(shown.ShareViewShown, shown.Output);
            Assert.Equal(500, shown.GoldGained);
            Assert.Equal(0, shown.GoldGainedSignedOut);
            if (shown.NotInstalledText != string.Empty)
            {
                Assert.Contains(shown.NotInstalledText, shown.Toasts);
            }
        }
    }
}
