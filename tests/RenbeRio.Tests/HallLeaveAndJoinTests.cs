using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The player's run in its own application domain, step by step: up to the hall, logged out,
    /// logged in again from the login view, or a tap on the room list's gold tile.
    /// </summary>
    public sealed class LeaveAndJoinRun : MarshalByRefObject
    {
        private readonly StringWriter mOutput = new StringWriter();
        private HostLoop mHost;
        private readonly List<string> mEnterFailures = new List<string>();

        public bool ToHall(string urlPrefix, int serverPort, string persistent)
        {
            mHost = HostRuns.Start(urlPrefix, serverPort, persistent, "player1", "secret", mOutput);
            return mHost.RunUntil(() => mHost.HallIsUp, 60);
        }

        /// <summary>
        /// A first start, with no account record: true when it stops on the login view.
        /// </summary>
        public bool ToLoginView(string urlPrefix, int serverPort, string persistent)
        {
            mHost = HostRuns.Start(urlPrefix, serverPort, persistent, null, null, mOutput);
            return mHost.RunUntil(() => mHost.CurrentScene == "Loading" && HostLoop.PanelIsShowing("Panel_Login"), 60);
        }

        /// <summary>
        /// The setting view's exit, confirmed (CommonManager.LogOut); true when the login view is up.
        /// </summary>
        public bool LogOut()
        {
            HallController.Singleton.DoTask(TaskType.LOGOUT);
            return mHost.RunUntil(() => mHost.CurrentScene == "Loading" && HostLoop.PanelIsShowing("Panel_Login"), 30)
                && !HostLoop.PanelIsShowing("Panel_AutoLogin") && !mHost.RunUntil(() => mHost.HallIsUp, 2);
        }

        /// <summary>
        /// The password view's code request by account and phone (PasswordController's
        /// FETCH_AUTHENTICATION_CODE); true when the answer reports the code sent.
        /// </summary>
        public bool AskPhoneCode(string account, string phone)
        {
            BaseController passwords = (BaseController)typeof(HallController).Assembly.GetType("RenbeRio.Modules.PasswordController", true).GetField("Singleton").GetValue(null);
            ControllerResult got = null;
            NotifyHandler<ControllerResult> onResult = r => got = r;
            BaseController.AddNotifyHandler(NotifyType.FETCH_AUTHENTICATIONCODE_BYACCOUNT_RESULT, onResult);
            passwords.DoTask(TaskType.FETCH_AUTHENTICATION_CODE, HallPasswordTests.TaskObject("TRetrievePassword1", account, phone));
            mHost.RunUntil(() => got != null, 30);
            BaseController.DelNotifyHandler(NotifyType.FETCH_AUTHENTICATIONCODE_BYACCOUNT_RESULT, onResult);
            return got != null && got.Success;
        }

        /// <summary>
        /// The password view's change (PasswordController's MODIFYPASSWORD); true when it is accepted.
        /// </summary>
        public bool ChangePassword(string oldPassword, string newPassword)
        {
            BaseController passwords = (BaseController)typeof(HallController).Assembly.GetType("RenbeRio.Modules.PasswordController", true).GetField("Singleton").GetValue(null);
            ControllerResult got = null;
            NotifyHandler<ControllerResult> onResult = r => got = r;
            BaseController.AddNotifyHandler(NotifyType.MODIFY_PASSWORD_RESULT, onResult);
            passwords.DoTask(TaskType.MODIFYPASSWORD, TModifyUserInfo.InitWithParams(string.Empty, string.Empty, newPassword, oldPassword, TModifyUserInfo.ModifyOption.Password));
            mHost.RunUntil(() => got != null, 30);
            BaseController.DelNotifyHandler(NotifyType.MODIFY_PASSWORD_RESULT, onResult);
            return got != null && got.Success;
        }

        /// <summary>
        /// The login view's account button, then the account view's login with the id and password typed.
        /// </summary>
        public bool LogInAgain(uint userId, string password)
        {
            HostRuns.Tap(mHost, "Panel_Login", "Button_AccountLogin");
            mHost.RunUntil(() => HostLoop.PanelIsShowing("Panel_AccountLogin"), 10);
            // The view opens on the id login, with no record of it: the player types his id and password.
            LoginViewPanel fields = GameObject.Find(LobbyScene.PanelRootPath + "/Panel_AccountLogin").GetComponent<LoginViewPanel>();
            fields.IdInputField.text = userId.ToString();
            fields.PswInputField.text = password;
            HostRuns.Tap(mHost, "Panel_AccountLogin", "Button_Login");
            return mHost.RunUntil(() => mHost.HallIsUp, 60);
        }

        /// <summary>
        /// The host's own --play taps to the gold tile; what the enter-room failure reported.
        /// </summary>
        public List<string> TapGoldRoom(ushort gameId)
        {
            NotifyHandler<string> onFail = info => mEnterFailures.Add(info);
            BaseController.AddNotifyHandler(NotifyType.ENTER_ROOM_FAIL, onFail);
            PlayGame play = new PlayGame(gameId, mOutput);
            mHost.RunUntil(() =>
            {
                play.Step();
                return mEnterFailures.Count > 0 && !HostLoop.PanelIsShowing("Panel_NetLoading");
            }, 60);
            BaseController.DelNotifyHandler(NotifyType.ENTER_ROOM_FAIL, onFail);
            return mEnterFailures;
        }

        public string Scene
        {
            get { return mHost.CurrentScene; }
        }

        public bool WaitingShown
        {
            get { return HostLoop.PanelIsShowing("Panel_NetLoading"); }
        }

        /// <summary>
        /// The server id of the last enter-room request (internal to 003); 0 when it went by game id.
        /// </summary>
        public int EnteringServerId
        {
            get { return (ushort)typeof(HallLogic).GetField("TempEnteringRoomServerId", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        /// <summary>
        /// The toasts up and those still queued.
        /// </summary>
        public List<string> Toasts()
        {
            return HostRuns.Toasts();
        }

        public void Shutdown()
        {
            HostRuns.Shutdown(mHost);
        }
    }

    public class HallLeaveAndJoinTests
    {
        private const uint PlayerId = 700200u;

        /// <summary>
        /// A download server and a hall holding player1 with the purse given and the rooms given; run
        /// gets player1's run in its own domain, already in the hall.
        /// </summary>
        private static void InHall(int purse, IEnumerable<HallRoom> rooms, Action<LeaveAndJoinRun, HallServer> run)
        {
            HostRuns.InHall(purse, hall =>
            {
                hall.Games.Add(new HallGame(HallGame.XlchMahjongId, "hbxlchmj", "血流成河", 1));
                hall.Rooms.AddRange(rooms);
            }, (hall, urlPrefix, persistent) => HostRuns.InOwnDomain<LeaveAndJoinRun, bool>(player =>
            {
                try
                {
                    Assert.True(player.ToHall(urlPrefix, hall.Port, persistent));
                    run(player, hall);
                }
                finally
                {
                    player.Shutdown();
                }
                return true;
            }));
        }

        /// <summary>
        /// The setting view's log out closes the hall connection (nothing is sent) and goes back to the
        /// Loading scene's login view, without logging in on its own; the hall's session of the player
        /// ends with the connection; the player is off line, so the phone code goes through the register
        /// server. The account view then logs in again.
        /// </summary>
        [Fact]
        public void LogOut_EndsOnTheLoginViewAndTheSessionEnds_ThenLogsInAgain()
        {
            InHall(1000, new[] { new HallRoom(1011, HallGame.XlchMahjongId, "血流成河新手场", 0) }, (player, hall) =>
            {
                Assert.True(hall.IsLoggedIn(PlayerId));

                Assert.True(player.LogOut());
                HallFixture.WaitUntil(() => !hall.IsLoggedIn(PlayerId), "the session's end");

                hall.HallStateOf(PlayerId).Mobile = "13800000005";
                Assert.True(player.AskPhoneCode("player1", "13800000005"));
                Assert.NotNull(hall.CheckCodeSentTo(PlayerId, "13800000005"));

                Assert.True(player.LogInAgain(PlayerId, "secret"));
                Assert.True(hall.IsLoggedIn(PlayerId));
            });
        }

        /// <summary>
        /// The room list's gold tile of a game with two gold rooms enters by game id (server 0), so the
        /// hall picks the room; with both rooms beyond the purse it refuses, and HallController's
        /// failure hides the waiting view and toasts the hall's text; the player stays in the Room
        /// scene, seated nowhere.
        /// </summary>
        [Fact]
        public void GoldTile_EntersByGameId_RoomsBeyondThePurseAreRefused()
        {
            HallRoom low = new HallRoom(1011, HallGame.XlchMahjongId, "血流成河新手场", 5000);
            HallRoom high = new HallRoom(1012, HallGame.XlchMahjongId, "血流成河高手场", 10000);
            InHall(1000, new[] { low, high }, (player, hall) =>
            {
                List<string> failures = player.TapGoldRoom(HallGame.XlchMahjongId);

                Assert.Equal(0, player.EnteringServerId);
                Assert.Equal(new[] { "金币不足5000，不能进入房间" }, failures);
                Assert.False(player.WaitingShown);
                Assert.Contains("金币不足5000，不能进入房间", player.Toasts());
                Assert.Equal("Room", player.Scene);
                Assert.Equal(0, low.Players + high.Players);
            });
        }
    }
}
