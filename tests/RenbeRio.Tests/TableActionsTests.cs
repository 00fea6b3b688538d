using System;
using System.IO;
using DownloadServer;
using Eldeto.Common;
using GameServer;
using Host;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// A player's run of the host in its own application domain, after --play 101 at the mahjong
    /// table: the heads he sees there and what his taps on one of them do.
    /// </summary>
    public sealed class TablePlayer : MarshalByRefObject
    {
        private readonly StringWriter mOutput = new StringWriter();
        private HostLoop mHost;

        public bool Play(string urlPrefix, int serverPort, string persistent, string account)
        {
            HostSettings settings = HostRuns.Settings(urlPrefix, serverPort, persistent, account, "secret");
            settings.PlayGameId = HallGame.XlchMahjongId;
            settings.FillDefaults();
            mHost = new HostLoop(settings, mOutput);
            mHost.Start();
            return mHost.RunUntil(() => mHost.HallIsUp, 60) && new PlayGame(HallGame.XlchMahjongId, mOutput).Run(mHost, 60);
        }

        /// <summary>
        /// Whether the player's head is drawn at the table (with shown false, has gone) within 30 s.
        /// </summary>
        public bool HeadShows(uint userId, bool shown)
        {
            return mHost.RunUntil(() => (Head(userId) != null) == shown, 30);
        }

        /// <summary>
        /// Taps the player's head, then the kick button of the card it opens, as NGUI's camera hands
        /// them their clicks: the name on the card and the message the table shows after.
        /// </summary>
        public string TapHeadAndKick(uint userId)
        {
            UI_UserHeadRef head = Head(userId);
            head.HeadImage.gameObject.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            UI_UserInfoPanelRef card = head.UserInfoPanel.GetComponent<UI_UserInfoPanelRef>();
            if (!card.gameObject.activeInHierarchy || !card.KickOne.activeInHierarchy)
            {
                return "no card or kick";
            }
            card.KickOne.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            Transform shown = GameObject.Find("/PanelRoot").transform.Find("Panel_Tips_ShowMsg");
            return card.UserName.text + ":" + (shown == null ? "" : shown.Find("Text").GetComponent<UILabel>().text);
        }

        private static UI_UserHeadRef Head(uint userId)
        {
            foreach (UI_UserHeadRef head in UnityEngine.Object.FindObjectsOfType<UI_UserHeadRef>())
            {
                UserInfo user = GamingData.CardPlayers[(int)head.SitDir];
                if (user.Uid == userId && !user.leave && head.HeadImage.gameObject.activeInHierarchy)
                {
                    return head;
                }
            }
            return null;
        }

        public string Output
        {
            get { return mOutput.ToString(); }
        }

        public void Shutdown()
        {
            if (mHost != null)
            {
                HostRuns.Shutdown(mHost);
            }
        }
    }

    /// <summary>
    /// What a player does to the others at his table: a VIP asking one of them to leave it
    /// (the kick button of the player's card, UI_UserInfoPanelRef).
    /// </summary>
    public class TableActionsTests
    {
        /// <summary>
        /// Two players at one mahjong table after --play 101, each in the host's own scene, see each
        /// other's head. A tap on the VIP's head opens his card, whose kick the other, no VIP, is
        /// refused; the VIP's kick on the other's card sends him from the table, and his head goes.
        /// </summary>
        [Fact]
        public void TwoPlayersAtATable_SeeEachOther_AndTheVipsKickSendsTheOtherAway()
        {
            string scratch = Path.Combine(Path.GetTempPath(), "TableActionsTests-" + Guid.NewGuid().ToString("N"));
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Vip", 1000), new HallAccount("player2", "secret", 700201u, "Other", 1000) }))
            {
                download.Start();
                hall.AddBuiltInGames();
                hall.SetVip(700200u, 3);
                hall.Start();
                HostRuns.InOwnDomain<TablePlayer, bool>(vip => HostRuns.InOwnDomain<TablePlayer, bool>(other =>
                {
                    try
                    {
                        Assert.True(vip.Play(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "vip", "persistent"), "player1"), vip.Output);
                        Assert.True(other.Play(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "other", "persistent"), "player2"), other.Output);
                        Assert.True(vip.HeadShows(700201u, true), vip.Output);
                        Assert.True(other.HeadShows(700200u, true), other.Output);

                        Assert.Equal("Vip:您不是会员玩家，无法踢人！", other.TapHeadAndKick(700200u));
                        Assert.Equal("Other:", vip.TapHeadAndKick(700201u));
                        Assert.True(vip.HeadShows(700201u, false), vip.Output);
                        byte table;
                        byte chair;
                        Assert.False(hall.Rooms.Find(r => r.ServerId == 1011).SeatOf(700201u, out table, out chair));
                    }
                    finally
                    {
                        vip.Shutdown();
                        other.Shutdown();
                    }
                    return true;
                }));
            }
            Directory.Delete(scratch, true);
        }
    }
}
