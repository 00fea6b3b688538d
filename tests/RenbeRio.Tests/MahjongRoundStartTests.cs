using System;
using System.Collections.Generic;
using Eldeto.Game.MaJiang.Base;
using GameServer;
using Host;
using Xunit;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What the mahjong table showed at the start of its round, handed back from the run's own domain.
    /// </summary>
    [Serializable]
    public sealed class RoundStartResult
    {
        public bool Dealt;
        public bool Fell;
        public string Self;
        public List<bool> Ready = new List<bool>();
        public int HintsBeforeDeal;
        public int HintsAfterDeal;
        public List<string> HeadsOutOfGamingPlace = new List<string>();
        public List<string> Dice = new List<string>();
        public List<string> BankerMarks = new List<string>();
        public string HeadLayout;
        public string BaseScore;
        public int Wall;
        public string WallLabel;
        public string Output;
        public string Exceptions = string.Empty;
    }

    /// <summary>
    /// After --play 101 the player taps the table's ready button; once dealt, what the table shows is
    /// taken, then the robot button plays on until the wall has given more tiles.
    /// </summary>
    public sealed class RoundStartRun : MarshalByRefObject
    {
        public RoundStartResult Run(string urlPrefix, int serverPort, string persistent)
        {
            System.IO.StringWriter output = new System.IO.StringWriter();
            RoundStartResult result = new RoundStartResult();
            UnityEngine.Application.LogCallback onLog = (condition, stackTrace, type) =>
            {
                if (type == UnityEngine.LogType.Exception)
                {
                    result.Exceptions += condition + "\n" + stackTrace + "\n";
                }
            };
            UnityEngine.Application.logMessageReceived += onLog;
            HostLoop host;
            if (HostRuns.ToTable(urlPrefix, serverPort, persistent, HallGame.XlchMahjongId, output, out host))
            {
                SitDirection self = GamingData.CurrentIdx;
                result.Self = self.ToString();
                UnityEngine.Transform panelRoot = UnityEngine.GameObject.Find("/PanelRoot").transform;
                Func<int> hints = () =>
                {
                    int shown = 0;
                    foreach (UnityEngine.Transform child in panelRoot)
                    {
                        shown += child.name.StartsWith("PreparedHint") ? 1 : 0;
                    }
                    return shown;
                };
                panelRoot.gameObject.SendMessage("Prepare", UnityEngine.SendMessageOptions.RequireReceiver);
                host.RunUntil(() => hints() == 4 || Change3Cards.HasShowHeapNum == 3, 30);
                result.HintsBeforeDeal = hints();
                result.Dealt = host.RunUntil(() => Change3Cards.HasShowHeapNum == 3, 30);
                // A few frames for the dice to show their numbers.
                host.RunUntil(() => false, 0.2);
                result.HintsAfterDeal = hints();
                foreach (UserInfo player in GamingData.CardPlayers)
                {
                    result.Ready.Add(player.prepared);
                }
                foreach (DiceAnimation dice in UnityEngine.Object.FindObjectsOfType<DiceAnimation>())
                {
                    result.Dice.Add(dice.NumSprites[0].spriteName + "," + dice.NumSprites[1].spriteName);
                }
                foreach (UI_UserHeadRef head in UnityEngine.Object.FindObjectsOfType<UI_UserHeadRef>())
                {
                    if (head.transform.parent.name == "PanelRoot" && head.Maker.activeSelf)
                    {
                        result.BankerMarks.Add(head.SitDir.ToString());
                    }
                    if (head.transform.parent.name == "PanelRoot" && head.transform.localPosition != UserHeaderUtil.GetGamingHeaderPos(head.Orien))
                    {
                        result.HeadsOutOfGamingPlace.Add(head.Orien.ToString());
                    }
                }
                result.HeadLayout = UserHeaderUtil.currentType.ToString();
                result.BaseScore = UnityEngine.GameObject.Find("/base_score").GetComponent<UILabel>().text;
                result.Wall = TopBar.RemainShow ? TopBar.Remain : -1;
                result.WallLabel = UnityEngine.GameObject.Find("/TopBar").GetComponent<TopBar>().RemainLabel.text;

                UnityEngine.GameObject.Find("/TopBar").GetComponent<TopBar>().RobotClick(null);
                result.Fell = host.RunUntil(() => TopBar.Remain < result.Wall, 30);
            }
            host.Shutdown();
            UnityEngine.Application.logMessageReceived -= onLog;
            System.Threading.Thread.Sleep(500);
            result.Output = output.ToString();
            return result;
        }
    }

    public class MahjongRoundStartTests
    {
        /// <summary>
        /// --play 101 in the host's table scene, in a room whose base score is 5: after the ready every
        /// seat's ready hint is on the table until the round begins with the player as banker and the
        /// heads moved to their game places, the dice are thrown at the deal, the top bar shows the 55 tiles left after the deal
        /// and the banker's draw, and the count falls as the table draws on.
        /// </summary>
        [Fact]
        public void Ready_RoundBeginsWithDiceBankerBaseScoreAndTheWallCount()
        {
            RoundStartResult start = HostRuns.InHall(1000, hall =>
            {
                hall.AddBuiltInGames();
                hall.Rooms.Find(r => r.ServerId == 1011).BaseScore = 5;
            }, (hall, urlPrefix, persistent) => HostRuns.InOwnDomain<RoundStartRun, RoundStartResult>(run => run.Run(urlPrefix, hall.Port, persistent)));

            Assert.True(start.Dealt, start.Output + start.Exceptions);
            Assert.Equal(4, start.HintsBeforeDeal);
            Assert.Equal(0, start.HintsAfterDeal);
            Assert.Equal(new[] { true, true, true, true }, start.Ready);
            Assert.Single(start.Dice);
            Assert.Matches("^num_[1-6],num_[1-6]$", start.Dice[0]);
            Assert.Equal(new[] { start.Self }, start.BankerMarks);
            Assert.Equal("gaming", start.HeadLayout);
            Assert.Empty(start.HeadsOutOfGamingPlace);
            Assert.Equal("5", start.BaseScore);
            Assert.Equal(108 - 4 * 13 - 1, start.Wall);
            Assert.Equal("55张", start.WallLabel);
            Assert.True(start.Fell, start.Output + start.Exceptions);
            Assert.Equal(string.Empty, start.Exceptions);
        }
    }
}
