using System;
using System.Collections.Generic;
using System.IO;
using DownloadServer;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using GameServer;
using Host;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace RenbeRio.Tests
{
    /// <summary>
    /// What the player saw of his waits and of the hu, handed back from the run's own domain.
    /// </summary>
    [Serializable]
    public sealed class TingResult
    {
        public bool RoundPlayed;
        public string Output;
        public string Lit;
        public string PlayWaits;
        public string Waits;
        public string HuEffect;
        public bool HandsShown;
        public string HuTile;
        public bool Pig;
    }

    /// <summary>
    /// After --play 101 the player taps ready, gives three tiles and discards what he draws; on the
    /// first turn the waits button shows he taps it, picks the first tile it lights and reads the
    /// waits it shows, and discards that tile; once the button shows on another's turn he taps it
    /// again. A claim is passed, the win taken, to the result panels; whether a flower pig showed on
    /// the way.
    /// </summary>
    public sealed class TingRun : MarshalByRefObject
    {
        public TingResult Play(string urlPrefix, int serverPort, string persistent)
        {
            StringWriter output = new StringWriter();
            TingResult result = new TingResult();
            HostLoop host;
            if (HostRuns.ToTable(urlPrefix, serverPort, persistent, HallGame.XlchMahjongId, output, out host))
            {
                GameObject root = GameObject.Find("/PanelRoot");
                root.SendMessage("Prepare", SendMessageOptions.RequireReceiver);
                SitDirection self = GamingData.CurrentIdx;
                MahjongTableTests.ChangeThree(self);
                int played = -1;
                result.RoundPlayed = host.RunUntil(() =>
                {
                    MajiangFu hand = GamingData.CardPlayers[(int)self].pai;
                    List<MJPUIInfo> drawn = MJPUI.Instance.Data.Get(self, MJPUIType.MO);
                    List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(self, MJPUIType.SHOU);
                    Transform panel = Shown(root.transform, "ButtonPanel(Clone)");
                    result.Pig |= PigAnimation.PigObj != null;
                    if (result.HuEffect == null)
                    {
                        Transform effects = Shown(Shown(root.transform, "PanelTip"), "operpanel");
                        Transform effect = Shown(effects, "fx_hu") ?? Shown(effects, "fx_zimo");
                        result.HuEffect = effect == null ? null : effect.name;
                        result.HandsShown = effect != null && Array.TrueForAll(GamingData.CardPlayers, p => p.pai.shouzhong.MjList.Count > 0
                            && p.pai.shouzhong.MjList.TrueForAll(m => m.MjType != MaJiangPaiTypes.Back));
                    }
                    if (panel != null)
                    {
                        root.SendMessage(panel.Find("HuButton").gameObject.activeSelf ? "HuAction" : "PassAction", SendMessageOptions.RequireReceiver);
                    }
                    else if (result.PlayWaits != null && result.Waits == null && GamingData.SetTurn != self && Shown(root.transform, "ChaTingButton(Clone)") != null)
                    {
                        root.SendMessage("ChaTing", SendMessageOptions.RequireReceiver);
                        result.Waits = Waits(root.transform);
                    }
                    else if (GamingData.SetTurn == self && hand.dachu.MjList.Count != played && drawn.Count > 0 && NetMsgQueue.Count == 0)
                    {
                        played = hand.dachu.MjList.Count;
                        MJPUIInfo tile = drawn[0];
                        if (result.PlayWaits == null && Shown(root.transform, "ChaTingButton(Clone)") != null)
                        {
                            root.SendMessage("ChaTing", SendMessageOptions.RequireReceiver);
                            List<MJPUIInfo> lit = new List<MJPUIInfo>(shou);
                            lit.AddRange(drawn);
                            lit = lit.FindAll(i => !i.obj.transform.Find("cover1").gameObject.activeSelf);
                            result.Lit = string.Join(",", lit.ConvertAll(i => i.value.getSpriteName()));
                            tile = lit[0];
                            MJPUIEvent ev = new MJPUIEvent();
                            ev.type = MJPUIEvent.EVENT.SELECT;
                            ev.state = MJPUIOPState.OUTCARD;
                            ev.value = tile.value;
                            ev.obj = tile.obj;
                            MJPUIOp.Handle(ev);
                            result.PlayWaits = Waits(root.transform);
                        }
                        MahjongTableTests.Discard(tile);
                    }
                    return Object.FindObjectsOfType<Count>().Length == 4;
                }, 120);
                List<HuMaJiangPai> hus = GamingData.CardPlayers[(int)self].HuPaiList;
                result.HuTile = string.Join(",", hus.ConvertAll(h => h.maJiangPai.getSpriteName() + " from " + h.from));
            }
            host.Shutdown();
            System.Threading.Thread.Sleep(500);
            result.Output = output.ToString();
            return result;
        }

        /// <summary>
        /// The last shown child of that name (children a placeholder would make on a lookup aside).
        /// </summary>
        private static Transform Shown(Transform parent, string name)
        {
            Transform found = null;
            foreach (Transform child in parent ?? new GameObject().transform)
            {
                if (child.name == name && child.gameObject.activeSelf)
                {
                    found = child;
                }
            }
            return found;
        }

        /// <summary>
        /// The tiles the waits panel shows.
        /// </summary>
        private static string Waits(Transform root)
        {
            List<string> tiles = new List<string>();
            Transform panel = Shown(root, "ChaTingPanel(Clone)");
            foreach (Transform child in panel)
            {
                if (child.name == "TingPai(Clone)")
                {
                    tiles.Add(child.Find("Sprite").GetComponent<UISprite>().spriteName);
                }
            }
            return string.Join(",", tiles);
        }
    }

    public class MahjongTingTests
    {
        private static TingResult Play(int seed)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "MahjongTingTests-" + Guid.NewGuid().ToString("N"));
            using (FileServer download = new FileServer(Path.Combine(HostRuns.Bin, "files"), 0))
            using (HallServer hall = new HallServer(new[] { new HallAccount("player1", "secret", 700200u, "Player", 100000) }))
            {
                download.Start();
                hall.AddBuiltInGames();
                hall.Tables[MahjongTable.GameId] = new MahjongTable(seed);
                hall.Start();

                TingResult played = HostRuns.InOwnDomain<TingRun, TingResult>(run =>
                    run.Play(download.Url + "mobile/", hall.Port, Path.Combine(scratch, "persistent")));
                Directory.Delete(scratch, true);
                Assert.True(played.RoundPlayed, played.Output);
                return played;
            }
        }

        /// <summary>
        /// --play 101 on a table whose wall lets the hand wait at its second turn: the waits button
        /// lights the one discard that keeps it waiting and shows its waits; after that discard it
        /// shows the same waits; the hand wins on West's discard, and the hu's effect plays with
        /// every seat's hand shown and the hu tile from West, before the result panels.
        /// </summary>
        [Fact]
        public void WaitingHand_ShowsItsDiscardsAndWaits_TheHuShowsTheHands()
        {
            TingResult played = Play(19);

            Assert.Equal("tiao7", played.Lit);
            Assert.Equal("tong3,tong6", played.PlayWaits);
            Assert.Equal(played.PlayWaits, played.Waits);
            Assert.Equal("fx_hu", played.HuEffect);
            Assert.True(played.HandsShown);
            Assert.Equal("tong6 from Against", played.HuTile);
        }

        /// <summary>
        /// A hand that never waits, kept through the round: holding all three suits after the
        /// player's discards, the flower pig comes on; holding two, it does not.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(29, false)]
        public void HandOfThreeSuits_IsAFlowerPig(int seed, bool pig)
        {
            TingResult played = Play(seed);

            Assert.Null(played.HuEffect);
            Assert.Equal(pig, played.Pig);
        }
    }
}
