using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What the popups showed in one run, handed back from the run's own application domain: for
    /// each, whether it came up and the exceptions logged while it was opened and used.
    /// </summary>
    [Serializable]
    public sealed class HallPopupResult
    {
        public bool RewardShown;
        public int RewardItems;
        public List<string> RewardErrors = new List<string>();
        public bool RankShown;
        public int RankRequests;
        public List<string> RankErrors = new List<string>();
        public string FeedbackTip;
        public List<string> FeedbackErrors = new List<string>();
        public string ExchangeTip;
        public List<string> ExchangeErrors = new List<string>();
        public bool ExchangeItemShown;
        public int OfficialSteps;
        public string OfficialStep;
        public List<string> OfficialLaterSteps = new List<string>();
        public bool FaceShown;
        public string FaceFrame;
        public List<string> FaceErrors = new List<string>();
        public string MailButton;
        public string MailItem;
        public bool MailClaimed;
        public bool MailRewardShown;
        public int MailRewardItems;
        public List<string> MailErrors = new List<string>();
        public List<bool> MailWaiting = new List<bool>();
        public int DialogConfirms;
        public int DialogCancels;
        public string Output;
    }

    /// <summary>
    /// The host's loop to the hall of a saved login, the player's taps on the hall's popups, then
    /// --play 101 to the mahjong table and a chat face sent there.
    /// </summary>
    public sealed class HallPopupRun : MarshalByRefObject
    {
        private List<string> mErrors = new List<string>();

        public HallPopupResult Run(string urlPrefix, int serverPort, string persistent)
        {
            StringWriter output = new StringWriter();
            HallPopupResult result = new HallPopupResult();
            Application.logMessageReceived += (text, stack, type) =>
            {
                if (type == LogType.Exception)
                {
                    mErrors.Add(text + "\n" + stack);
                }
            };
            HostLoop host = HostRuns.Start(urlPrefix, serverPort, persistent, "player1", "secret", output);
            try
            {
                Popups(host, output, result);
            }
            catch (Exception e)
            {
                // What the program's own caller would have logged; an exception left to cross the
                // domain's edge takes the test host down when the domain unloads.
                output.WriteLine(e);
            }
            finally
            {
                HostRuns.Shutdown(host);
            }
            result.Output = output.ToString();
            return result;
        }

        private void Popups(HostLoop host, TextWriter output, HallPopupResult result)
        {
            if (host.RunUntil(() => host.HallIsUp, 60) && host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Sign"), 5))
            {
                // The sign-in view the hall pops up at login: its sign button, then the reward.
                mErrors = result.RewardErrors;
                Panel("Panel_Sign").GetComponent<JYSignRef>().SignIn_btn.onClick.Invoke();
                result.RewardShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_GetReward"), 10);
                result.RewardItems = Panel("Panel_GetReward").transform.Find("UI/bg/Grid").childCount;
                Tap(host, "Panel_GetReward", "BG_Mask");

                // The rank list's button, its first tabs chosen as it opens, then the gold tab.
                mErrors = result.RankErrors;
                int requests = 0;
                NotifyHandler<Json_RankListResp> counted = m => requests++;
                BaseController.AddNotifyHandler(NotifyType.GET_RANK_RESP, counted);
                Tap(host, "Panel_Hall", "Btn_rank");
                result.RankShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Rank") && requests == 1, 10);
                TextToggle gold = Array.Find(Panel("Panel_Rank").GetComponentsInChildren<TextToggle>(), t => t.name == "GoldTab");
                ExecuteEvents.Execute(gold.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                host.RunUntil(() => requests == 2, 10);
                result.RankRequests = requests;
                Tap(host, "Panel_Rank", "Button_Close");

                // The feedback form sent with a phone too short for a number, which is told off at its field.
                mErrors = result.FeedbackErrors;
                Tap(host, "Panel_Hall", "Button_Feedback");
                host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Feedback"), 10);
                Transform form = Panel("Panel_Feedback").transform;
                form.Find("BG_Content/InputField_Content").GetComponent<InputField>().text = "出牌按钮没有反应";
                form.Find("BG_Content/InputField_Phone").GetComponent<InputField>().text = "1380";
                Tap(host, "Panel_Feedback", "Button_Submit");
                result.FeedbackTip = Tip(host);
                Tap(host, "Panel_Feedback", "Button_Close");

                // The exchange form of a phone-fee item, as the item's detail view opens it, sent empty.
                mErrors = result.ExchangeErrors;
                CouponExchangeModel.Singleton.CurSelectedExchangeItem = new ExchangeItem { UniqueId = 2, ExchangeType = EM_ExchangeType.PhoneFee, Name = "十元话费", Price = 1000 };
                Type views = typeof(JYScene).Assembly.GetType("UIViewManager", true);
                object manager = views.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
                views.GetMethod("ShowUI").MakeGenericMethod(typeof(CouponExchangeInputInfoView)).Invoke(manager, new object[] { "Panel_ExchangeInputInfo", false });
                Tap(host, "Panel_ExchangeInputInfo", "Button_Exchange");
                result.ExchangeTip = Tip(host);
                Tap(host, "Panel_ExchangeInputInfo", "Button_Close");

                // The hall's coupon button, then the catalogue's cell's exchange button to the item's detail.
                Tap(host, "Panel_Hall", "Btn_coupon");
                host.RunUntil(() => Panel("Panel_CouponExchange").GetComponentInChildren<UICouponExchangeItem>() != null, 10);
                HostRuns.TapObject(host, Panel("Panel_CouponExchange").GetComponentInChildren<UICouponExchangeItem>().GetComponentInChildren<Button>().gameObject);
                result.ExchangeItemShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_ExchangeItemDetail"), 10) && CouponExchangeModel.Singleton.CurSelectedExchangeItem.UniqueId == 1;
                Tap(host, "Panel_ExchangeItemDetail", "Button_Close");
                Tap(host, "Panel_CouponExchange", "Button_Close");

                // The hall's WeChat official account button, its steps list as long as NumberConfig says.
                Tap(host, "Panel_Hall", "Btn_wechatOffical");
                LoopScrollRect steps = Panel("Panel_WechatOffical").transform.Find("UI/Steps").GetComponent<LoopScrollRect>();
                result.OfficialSteps = host.RunUntil(() => steps.content.childCount > 0, 10) ? steps.totalCount : 0;
                Text step = Panel("Panel_WechatOffical").transform.Find("UI/Text_Step").GetComponent<Text>();
                result.OfficialStep = step.text;
                // Every 5 s the steps move on by themselves.
                for (int i = 0; i < 2; i++)
                {
                    string shown = step.text;
                    host.RunUntil(() => step.text != shown, 8);
                    result.OfficialLaterSteps.Add(step.text);
                }
                Tap(host, "Panel_WechatOffical", "Button_Close");

                // The hall's mail button before the mail list has come, the view closed, and the
                // button again once the list has come.
                mErrors = result.MailErrors;
                MailDataManager.Instance.MailItems = null;
                Tap(host, "Panel_Hall", "Btn_email");
                result.MailWaiting.Add(Panel("Panel_Mail").GetComponent<JYMailRef>().Waiting.activeSelf);
                Tap(host, "Panel_Mail", "Button_Close");
                CommModule.SendGetMailListReq();
                host.RunUntil(() => MailDataManager.Instance.MailItems != null, 10);
                Tap(host, "Panel_Hall", "Btn_email");
                result.MailWaiting.Add(Panel("Panel_Mail").GetComponent<JYMailRef>().Waiting.activeSelf);

                // The hall's mail button, the gold mail's row, its claim button, then the reward.
                Tap(host, "Panel_Hall", "Btn_email");
                host.RunUntil(() => Panel("Panel_Mail").GetComponentInChildren<JYMailItem>() != null, 10);
                Panel("Panel_Mail").GetComponentInChildren<JYMailItem>().Get_btn.onClick.Invoke();
                host.RunUntil(() => HostLoop.PanelIsShowing("Panel_MailInfo"), 10);
                JYMailInfoRef mail = Panel("Panel_MailInfo").GetComponent<JYMailInfoRef>();
                result.MailButton = mail.Text_sure.text;
                result.MailItem = mail.ScrollRect.GetComponentInChildren<JYPropItem>().Prop_num.text;
                mail.Button_Sure.onClick.Invoke();
                result.MailRewardShown = host.RunUntil(() => HostLoop.PanelIsShowing("Panel_GetReward"), 10);
                result.MailClaimed = !MailDataManager.Instance.MailItems.Exists(m => m.Id == 1);
                result.MailRewardItems = Array.FindAll(Panel("Panel_GetReward").GetComponentsInChildren<JYPropItem>(), i => i.gameObject.activeSelf).Length;
                Tap(host, "Panel_GetReward", "BG_Mask");

                // A two-button dialog that closes itself after a second, confirmed before then.
                DialogMgr.ShowConfirmViewTwoBtn("继续吗？", () => result.DialogConfirms++, () => result.DialogCancels++, showTime: 1f);
                host.RunUntil(() => HostLoop.PanelIsShowing("Panel_ConfirmLand"), 5);
                Tap(host, "Panel_ConfirmLand", "UI/Content/Buttons/Button_Right");
                host.RunUntil(() => false, 2);

                // At the mahjong table, a face from the chat's face list.
                mErrors = result.FaceErrors;
                if (new PlayGame(HallGame.XlchMahjongId, output).Run(host, 60))
                {
                    ClickBtnChatFace.OnClickFaceItem(3);
                    UISpriteAnimationDrasazo face = Array.Find(UnityEngine.Object.FindObjectsOfType<UISpriteAnimationDrasazo>(), f => f.namePrefix == PropsFace.FACE[3]);
                    result.FaceShown = face != null && face.isPlaying;
                    result.FaceFrame = face == null ? null : face.mSprite.spriteName;
                }
            }
        }

        private static GameObject Panel(string panel)
        {
            return GameObject.Find(LobbyScene.PanelRootPath + "/" + panel);
        }

        // The tip view's text once it shows.
        private static string Tip(HostLoop host)
        {
            return host.RunUntil(() => HostLoop.PanelIsShowing("Panel_Tip"), 5) ? Panel("Panel_Tip").transform.Find("Content/Text").GetComponent<Text>().text : null;
        }

        // A tap on the view's button, and a moment for what it opens.
        private static void Tap(HostLoop host, string panel, string button)
        {
            HostRuns.Tap(host, panel, button);
            host.RunUntil(() => false, 0.1);
        }
    }

    /// <summary>
    /// The hall's popups and the table's face chat open and do their work without an exception,
    /// on the blank prefabs and art the host's scene build and the engine stand-in give.
    /// </summary>
    public class HallPopupTests : IClassFixture<HallPopupTests.Played>
    {
        public sealed class Played
        {
            public readonly HallPopupResult Result;

            public Played()
            {
                Result = HostRuns.InHall(1000, hall =>
                {
                    hall.AddBuiltInGames();
                    // The sign-in asks for a bound WeChat.
                    hall.BindWechat(700200u, "wx-open-700200");
                    hall.AddMail(700200u, new MailDataManager.MailAttachItem { Id = 1, Title = "补偿", Content = "维护补偿", GoldNum = 500 });
                    hall.ExchangeItems.Add(new ExchangeItem { UniqueId = 1, ExchangeType = EM_ExchangeType.Gold, Name = "一万金币", Price = 100 });
                }, (hall, urlPrefix, persistent) => HostRuns.InOwnDomain<HallPopupRun, HallPopupResult>(run => run.Run(urlPrefix, hall.Port, persistent)));
            }
        }

        private readonly HallPopupResult result;

        public HallPopupTests(Played played)
        {
            result = played.Result;
        }

        /// <summary>
        /// The sign-in's reward is listed in the reward popup, which first finds its VIP line by its
        /// path through the scene.
        /// </summary>
        [Fact]
        public void SignInReward_ShowsInTheRewardPopup()
        {
            Assert.True(result.RewardShown, result.Output);
            Assert.Equal(1, result.RewardItems);
            Assert.Empty(result.RewardErrors);
        }

        /// <summary>
        /// The rank list's tabs (text toggles with an outline on their text) switch and each asks
        /// for its list.
        /// </summary>
        [Fact]
        public void RankTabs_SwitchAndAskForTheirLists()
        {
            Assert.True(result.RankShown, result.Output);
            Assert.Equal(2, result.RankRequests);
            Assert.Empty(result.RankErrors);
        }

        /// <summary>
        /// The feedback and exchange forms tell a wrong field off in the tip view, at the field's
        /// placeholder text.
        /// </summary>
        [Fact]
        public void Forms_ShowTheirTipAtTheField()
        {
            Assert.Equal("您输入的手机号不足11位", result.FeedbackTip);
            Assert.Empty(result.FeedbackErrors);
            Assert.Equal("手机号不能为空", result.ExchangeTip);
            Assert.Empty(result.ExchangeErrors);
        }

        /// <summary>
        /// The coupon exchange's catalogue draws the hall's item in a cell, whose exchange button
        /// opens the item's detail.
        /// </summary>
        [Fact]
        public void ExchangeCatalogue_CellOpensTheItemsDetail()
        {
            Assert.True(result.ExchangeItemShown, result.Output);
            Assert.Empty(result.ExchangeErrors);
        }

        /// <summary>
        /// The official account's steps list holds the steps NumberConfig counts, its first cell
        /// drawn with the first step's label; every 5 s it moves on to the next step by itself.
        /// </summary>
        [Fact]
        public void WechatOfficial_DrawsItsSteps()
        {
            Assert.Equal(5, result.OfficialSteps);
            Assert.Equal("步骤一", result.OfficialStep);
            Assert.Equal(new[] { "步骤二", "步骤三" }, result.OfficialLaterSteps);
        }

        /// <summary>
        /// A mail with gold shows its claim button; claimed, its item is listed in the reward popup.
        /// </summary>
        [Fact]
        public void AttachmentMail_ClaimsIntoTheRewardPopup()
        {
            Assert.Equal("领 取", result.MailButton);
            Assert.Equal("金币", result.MailItem);
            Assert.True(result.MailClaimed, result.Output);
            Assert.True(result.MailRewardShown, result.Output);
            Assert.Equal(1, result.MailRewardItems);
            Assert.Empty(result.MailErrors);
        }

        /// <summary>
        /// The mail view opened before the mail list has come waits for it; closed while it waits
        /// and opened again once the list has come, it shows the list without the waiting.
        /// </summary>
        [Fact]
        public void MailView_ClosedWhileWaiting_DropsTheWaitingOnceTheListHasCome()
        {
            Assert.Equal(new[] { true, false }, result.MailWaiting);
        }

        /// <summary>
        /// A dialog with a show time, confirmed before it runs out: its time running out later
        /// does not cancel it too.
        /// </summary>
        [Fact]
        public void TimedDialog_ConfirmedIsNotCancelledWhenItsTimeRunsOut()
        {
            Assert.Equal(1, result.DialogConfirms);
            Assert.Equal(0, result.DialogCancels);
        }

        /// <summary>
        /// A face chosen at the table plays at the player's seat from its first frame.
        /// </summary>
        [Fact]
        public void ChatFace_PlaysAtTheTable()
        {
            Assert.True(result.FaceShown, result.Output);
            Assert.Equal(PropsFace.FACE[3] + "01", result.FaceFrame);
            Assert.Empty(result.FaceErrors);
        }
    }
}
