using System;
using System.IO;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// A player's run in its own application domain, step by step, up to the hall; then what the
    /// hall's pushes do to it.
    /// </summary>
    public sealed class PushRun : MarshalByRefObject
    {
        private readonly StringWriter mOutput = new StringWriter();
        private HostLoop mHost;
        private bool mCut;

        public bool ToHall(string urlPrefix, int serverPort, string persistent)
        {
            mHost = HostRuns.Start(urlPrefix, serverPort, persistent, "player1", "secret", mOutput);
            NotifyHandler<WP_Bank_Server_Cut> onCut = msg => mCut = msg.CutType == WP_Bank_Server_Cut.OP.EM_CUT_MAINSERVER;
            BaseController.AddNotifyHandler(NotifyType.SERVER_CUT, onCut);
            return mHost.RunUntil(() => mHost.HallIsUp, 60);
        }

        /// <summary>
        /// The dialog the duplicate-login hint shows, confirmed; true when the login view is up.
        /// </summary>
        public bool ConfirmReturnToLogin()
        {
            if (!mHost.RunUntil(() => HostLoop.PanelIsShowing("Panel_ConfirmLand"), 30))
            {
                return false;
            }
            HostRuns.Tap(mHost, "Panel_ConfirmLand", "UI/Content/Buttons/Button_Right");
            return ReachesLoginView();
        }

        public bool ReachesLoginView()
        {
            return mHost.RunUntil(() => mHost.CurrentScene == "Loading" && HostLoop.PanelIsShowing("Panel_Login"), 30);
        }

        /// <summary>
        /// Whether the main server's cut reached PermanentController.
        /// </summary>
        public bool Cut
        {
            get { return mCut; }
        }

        /// <summary>
        /// Whether the mail list the hall fetched by itself holds the mail.
        /// </summary>
        public bool MailListed(int mailId)
        {
            return mHost.RunUntil(() => MailDataManager.Instance.MailItems != null && MailDataManager.Instance.MailItems.Exists(m => m.Id == mailId), 30);
        }

        public string Output
        {
            get { return mOutput.ToString(); }
        }

        public void Shutdown()
        {
            HostRuns.Shutdown(mHost);
        }
    }

    public class HallPushTests
    {
        private const uint PlayerId = 700200u;

        /// <summary>
        /// A download server and a hall holding player1; run gets player1's run in its own domain,
        /// in the hall, with the hall, the download server's url prefix and its persistent folder.
        /// </summary>
        private static void InHall(Action<PushRun, HallServer, string, string> run)
        {
            HostRuns.InHall(1000, hall => hall.AddBuiltInGames(), (hall, urlPrefix, persistent) =>
                InHallAs(hall, urlPrefix, persistent, player => run(player, hall, urlPrefix, persistent)));
        }

        /// <summary>
        /// player1's run in its own domain, with the persistent folder given, in the hall.
        /// </summary>
        private static bool InHallAs(HallServer hall, string urlPrefix, string persistent, Action<PushRun> run)
        {
            return HostRuns.InOwnDomain<PushRun, bool>(player =>
            {
                try
                {
                    Assert.True(player.ToHall(urlPrefix, hall.Port, persistent), player.Output);
                    run(player);
                }
                finally
                {
                    player.Shutdown();
                }
                return true;
            });
        }

        /// <summary>
        /// The same account logged in from a second player's run: the first gets the duplicate-login
        /// hint, whose dialog sends it back to the login view; the second stays in the hall.
        /// </summary>
        [Fact]
        public void SecondLogin_SendsTheFirstConnectionBackToTheLoginView()
        {
            InHall((player, hall, urlPrefix, persistent) => InHallAs(hall, urlPrefix, Path.Combine(Path.GetDirectoryName(persistent), "second", "persistent"), second =>
            {
                Assert.True(player.ConfirmReturnToLogin(), player.Output);
                Assert.True(hall.IsLoggedIn(PlayerId));
            }));
        }

        /// <summary>
        /// A mail added to the account while it is on line: the push makes the hall fetch the mail
        /// list, which holds it. Then the hall stops: the main server's cut takes the player back
        /// to the login view.
        /// </summary>
        [Fact]
        public void NewMailIsFetched_AndTheHallsStopCutsTheClient()
        {
            InHall((player, hall, urlPrefix, persistent) =>
            {
                MailDataManager.MailAttachItem mail = new MailDataManager.MailAttachItem();
                mail.Id = 31;
                mail.Title = "系统邮件";
                mail.Content = "系统邮件";
                hall.AddMail(PlayerId, mail);
                Assert.True(player.MailListed(31), player.Output);

                hall.Stop();
                Assert.True(player.ReachesLoginView(), player.Output);
                Assert.True(player.Cut);
            });
        }
    }
}
