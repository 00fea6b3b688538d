/*
 * Drives the mahjong client's receive and send paths without a live table server. Frame packs a
 * message and XORs every byte from index 4 on, then each test feeds the result through
 * GameMsgHandleCenter or straight to MaJiangGameModule.HandleMaJiangMsg and checks GamingData,
 * MJPUI and the panels under PanelRoot. What the client sends is read back from the DdzServer
 * fixture with ReadGameFrame and unpacked by Sent. The setup helpers must run in order: NewScene
 * or NewTable first, then DealSelf (banker, then deal), then FirstDraw or BeginPlay. NewScene
 * turns off the static GameMain.IsEffect, which the constructor saves and Dispose restores.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using RenbeRio.Helper;
using UnityEngine;
using Xunit;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using Object = UnityEngine.Object;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The XLCH mahjong table: a server frame on main 18 sub 54 goes in through
    /// GameMsgHandleCenter and MaJiangGameModule.HandleMaJiangMsg to its handler, which changes the
    /// table's data and what it shows; what the table sends goes out on the client's one
    /// connection, here to a loopback listener.
    /// </summary>
    public class MahjongTests : IClassFixture<DdzServer>, IDisposable
    {
        /// <summary>
        /// Shared by every test in the class; ReadGameFrame and IsQuiet are used here to see the
        /// frames the client sent.
        /// </summary>
        private readonly DdzServer server;
        /// <summary>
        /// The value of GameMain.IsEffect when the test began; NewScene sets the static to false,
        /// and without the restore in Dispose later tests would inherit that.
        /// </summary>
        private readonly bool isEffect;

        public MahjongTests(DdzServer server)
        {
            this.server = server;
            // xUnit builds a new instance for each test, so this captures the value before every
            // test, not once per class.
            isEffect = GameMain.IsEffect;
        }

        public void Dispose()
        {
            GameMain.IsEffect = isEffect;
        }

        /// <summary>
        /// Gives the byte-sized card code a frame carries; value is cast straight to
        /// MaJiangPaiValues, and Deal_ThirteenTilesReachTheHand shows value 1 reading back as V1.
        /// </summary>
        private static MjUICardType Card(MaJiangPaiTypes type, int value)
        {
            return MaJiangPai.Convert(new MaJiangPai(type, (MaJiangPaiValues)value));
        }

        /// <summary>
        /// A server frame: what PackMe writes, without the client's send mask on bytes 4 and up.
        /// </summary>
        private static MsgItem Frame(MsgBase msg)
        {
            // PackMe returns the number of bytes it wrote; only those are copied into the frame.
            byte[] buff = new byte[4096];
            int len = msg.PackMe(buff);
            byte[] data = new byte[len];
            Array.Copy(buff, data, len);
            // Bytes 0 to 3 stay as written; XOR with the same byte undoes itself, so the receive
            // path restores the bytes PackMe wrote.
            for (int i = 4; i < len; i++)
            {
                data[i] ^= 123;
            }
            // The main and sub ids are the pair GameMsgHandleCenter routes to the mahjong module.
            return new MsgItem(18, 54, data);
        }

        private static void Receive(MsgBase msg)
        {
            // ReceiveAllMsgs returning true means the frame was taken; the IsOffline check catches
            // a handler that dropped the module offline while processing it.
            Assert.True(GameMsgHandleCenter.ReceiveAllMsgs(Frame(msg)));
            Assert.False(MaJiangGameModule.Instance.IsOffline);
        }

        /// <summary>
        /// Four seated players, the local one at East, and the module entered.
        /// </summary>
        private static void NewTable(MjGameStateType state)
        {
            // Init resets the seats, so it must come before the seat fields below are set; seat i
            // gets Uid 1000 + i, for example North (3) gets 1003.
            GamingData.Init();
            GamingData.CurrentIdx = SitDirection.East;
            for (int i = 0; i < 4; i++)
            {
                GamingData.CardPlayers[i].leave = false;
                GamingData.CardPlayers[i].Uid = 1000 + i;
            }
            // The handler center is reset before EnterGame, and the state is set last so it is not
            // overwritten by entering.
            GameMsgHandleCenter.Init();
            MaJiangGameModule.Instance.EnterGame();
            MaJiangGameModule.Instance.SetGameState(state);
        }

        /// <summary>
        /// The seat's hand list as the handlers left it; tests read it after Receive to see the
        /// effect.
        /// </summary>
        private static List<MaJiangPai> Hand(SitDirection seat)
        {
            return GamingData.CardPlayers[(int)seat].pai.shouzhong.MjList;
        }

        private static MaJiangPai Pai(MaJiangPaiTypes type, int value)
        {
            return new MaJiangPai(type, (MaJiangPaiValues)value);
        }

        /// <summary>
        /// The next message of type T the table sent to the server.
        /// </summary>
        private T Sent<T>() where T : MsgBase, new()
        {
            // An instance is made only to read its MsgId and then to unpack into it.
            T msg = new T();
            // Frames of other subs or other message ids are read and thrown away until the wanted
            // one arrives.
            while (true)
            {
                byte idSub;
                byte[] body = server.ReadGameFrame(out idSub);
                // Body layout: the message id as a little-endian UInt32 at offset 4, and the
                // message fields from offset 8 on.
                if (idSub == MaJiangGameModule.MSG_SUB_ID && BitConverter.ToUInt32(body, 4) == msg.MsgId)
                {
                    Assert.True(msg.UnPack(body, 8));
                    return msg;
                }
            }
        }

        /// <summary>
        /// A new table scene (MahjongScene) with four seated players, the local one at East.
        /// </summary>
        private static void NewScene(MjGameStateType state)
        {
            MahjongScene.Build();
            // No table root (GameRootPanel) holds the effects' panels here: the handlers' data is what is read.
            GameMain.IsEffect = false;
            NewTable(state);
        }

        /// <summary>
        /// Runs frames of 0.1 s until the condition holds or the given seconds of wall-clock time,
        /// which the table's Timer counts, have passed.
        /// </summary>
        private static void Run(float seconds, Func<bool> done = null)
        {
            // The loop body always runs once, even with zero seconds; each pass adds 0.1 s of game
            // time and sleeps 20 ms, so Run(1.2f) gives at most about 60 frames, roughly 6 s of
            // game time.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            do
            {
                EngineLoop.Tick(0.1f);
                System.Threading.Thread.Sleep(20);
            }
            while (DateTime.Now < end && (done == null || !done()));
        }

        /// <summary>
        /// The object MJPUI drew for a tile.
        /// </summary>
        private static GameObject Tile(SitDirection seat, MJPUIType type, MaJiangPai pai)
        {
            // Tiles are matched with the default comparer, so with duplicates (the Wan 5 pair) the
            // first drawn object is returned.
            MJPUIInfo info = MJPUI.Instance.Data.Get(seat, type).Find(i => MaJiangPaiDefaultComparer.CompareTo(i.value, pai) == 0);
            Assert.NotNull(info);
            Assert.NotNull(info.obj);
            return info.obj;
        }

        private static byte[] Cards(params MaJiangPai[] pais)
        {
            // One byte per tile, in the order given; this is the form MjUICardList takes.
            byte[] cards = new byte[pais.Length];
            for (int i = 0; i < pais.Length; i++)
            {
                cards[i] = (byte)MaJiangPai.Convert(pais[i]);
            }
            return cards;
        }

        /// <summary>
        /// Deals the local seat its hand through the deal message, as the server does.
        /// </summary>
        private static void DealSelf(SitDirection banker, params MaJiangPai[] hand)
        {
            // The banker goes in before the deal because FirstDraw and BeginPlay read
            // GamingData.Banker.
            MsgBanker msgBanker = new MsgBanker();
            msgBanker.Banker = banker;
            Receive(msgBanker);
            MsgMjDealCards deal = new MsgMjDealCards();
            deal.Turn = GamingData.CurrentIdx;
            deal.MyCards = new MjUICardList(Cards(hand));
            Receive(deal);
        }

        /// <summary>
        /// Wan 1 2 3 5 5, Tong 2 3 4 7 8, Tiao 6 6 9: the Wan 5 pair is what the peng test claims,
        /// Tiao 9 is the discard, and Tiao 6 6 9 are the three given up in the dice test.
        /// </summary>
        private static MaJiangPai[] ThirteenTiles()
        {
            return new[]
            {
                Pai(MaJiangPaiTypes.Wan, 1), Pai(MaJiangPaiTypes.Wan, 2), Pai(MaJiangPaiTypes.Wan, 3),
                Pai(MaJiangPaiTypes.Wan, 5), Pai(MaJiangPaiTypes.Wan, 5), Pai(MaJiangPaiTypes.Tong, 2),
                Pai(MaJiangPaiTypes.Tong, 3), Pai(MaJiangPaiTypes.Tong, 4), Pai(MaJiangPaiTypes.Tong, 7),
                Pai(MaJiangPaiTypes.Tong, 8), Pai(MaJiangPaiTypes.Tiao, 6), Pai(MaJiangPaiTypes.Tiao, 6),
                Pai(MaJiangPaiTypes.Tiao, 9),
            };
        }

        /// <summary>
        /// The banker's first draw, the move to play and the turn, as the server sends them after
        /// the deal; then the deal and draw animations run.
        /// </summary>
        private static void BeginPlay(MaJiangPai draw)
        {
            // Draw, then the move to PlayCard, then the turn to the banker with a 15 s timeout,
            // the order the server sends them in.
            FirstDraw(draw);
            MsgGameState state = new MsgGameState();
            state.GameState = MjGameStateType.PlayCard;
            Receive(state);
            MsgGameSetTurn turn = new MsgGameSetTurn();
            turn.NewTurn = GamingData.Banker;
            turn.Timeout = 15;
            Receive(turn);
        }

        /// <summary>
        /// The banker's first draw, which deals the last of the hand with it; the deal and draw
        /// animations run.
        /// </summary>
        private static void FirstDraw(MaJiangPai draw)
        {
            MsgMjNewCard card = new MsgMjNewCard();
            card.Turn = GamingData.Banker;
            // Only a local banker sees the real tile; any other banker's draw arrives as a
            // back-face card.
            card.Card = MaJiangPai.Convert(GamingData.Banker == GamingData.CurrentIdx ? draw : new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK));
            Receive(card);
            // Waits out the deal and draw animations so MJPUI has drawn the tiles the tests look
            // up.
            Run(1.2f);
        }

        private static void Play(SitDirection seat, MaJiangPai pai)
        {
            MsgMjPlayCard play = new MsgMjPlayCard();
            play.Turn = seat;
            play.Card = MaJiangPai.Convert(pai);
            Receive(play);
        }

        private static void Grab(SitDirection from, MaJiangPai pai, MjBaseDef oper)
        {
            MsgMjPlayGrab grab = new MsgMjPlayGrab();
            grab.DestTurn = from;
            // The claimer is always the local seat; DestTurn is the seat whose tile is taken, or
            // the local seat itself for a concealed or added kong.
            grab.OperTurn = GamingData.CurrentIdx;
            grab.OperCard = MaJiangPai.Convert(pai);
            grab.OperID = oper;
            Receive(grab);
        }

        private static int CountOf(List<MaJiangPai> list, MaJiangPai pai)
        {
            // Counts by comparer equality, so two separately built Wan 5 tiles count as the same
            // tile.
            return list.FindAll(p => MaJiangPaiDefaultComparer.CompareTo(p, pai) == 0).Count;
        }

        private static GameObject PanelRootChild(string name)
        {
            Transform child = GameObject.Find("PanelRoot").transform.Find(name);
            // Compared with null by Unity's own check, so a destroyed object also fails with the
            // name in the message.
            Assert.True(child != null, name + " is not under PanelRoot");
            return child.gameObject;
        }

        /// <summary>
        /// The local player discards: the tile panel raises OUTCARD to the handler PaiOperation
        /// registered at Start; the server then echoes the play to all seats.
        /// </summary>
        [Fact]
        public void Discard_PlayGoesOutAndTheTileLeavesTheHand()
        {
            // East is banker here, so the Tiao 1 draw goes to the local hand, which the assertion
            // below confirms.
            NewScene(MjGameStateType.DealBaseCard);
            DealSelf(SitDirection.East, ThirteenTiles());
            BeginPlay(Pai(MaJiangPaiTypes.Tiao, 1));
            Assert.Equal(MaJiangPaiValues.V1, GamingData.CardPlayers[0].pai.mopai.MjValue);

            MJPUIEvent ev = new MJPUIEvent();
            ev.type = MJPUIEvent.EVENT.OUTCARD;
            ev.state = MJPUIOPState.OUTCARD;
            ev.value = Pai(MaJiangPaiTypes.Tiao, 9);
            ev.obj = Tile(SitDirection.East, MJPUIType.SHOU, ev.value);
            MJPUIOp.Handle(ev);
            // Runs frames for up to 5 s until IsQuiet(0) turns false, giving the client time to
            // write the play.
            Run(5f, () => !server.IsQuiet(0));

            MsgMjPlayCard play = Sent<MsgMjPlayCard>();
            Assert.Equal(SitDirection.East, play.Turn);
            Assert.Equal(MaJiangPai.Convert(Pai(MaJiangPaiTypes.Tiao, 9)), play.Card);

            // The server's echo is what moves the tile: 13 dealt + Tiao 1 drawn − Tiao 9 played
            // leaves 13, with Tiao 1 now in the hand and no drawn tile left.
            Receive(play);

            List<MaJiangPai> hand = Hand(SitDirection.East);
            Assert.Equal(13, hand.Count);
            Assert.DoesNotContain(hand, p => p.MjType == MaJiangPaiTypes.Tiao && p.MjValue == MaJiangPaiValues.V9);
            Assert.Contains(hand, p => p.MjType == MaJiangPaiTypes.Tiao && p.MjValue == MaJiangPaiValues.V1);
            Assert.Null(GamingData.CardPlayers[0].pai.mopai);
            Assert.Equal(MaJiangPaiValues.V9, GamingData.CardPlayers[0].pai.dachu.MjList[0].MjValue);
        }

        /// <summary>
        /// South discards a tile the local player holds a pair of: the operation flag shows the
        /// claim panel with its peng button, the button sends the peng request, and the server's
        /// grab moves the pair and the discard into a meld.
        /// </summary>
        [Fact]
        public void Peng_OnTheOperationFlag_PanelRequestAndMeld()
        {
            MaJiangPai wan5 = Pai(MaJiangPaiTypes.Wan, 5);
            NewScene(MjGameStateType.DealBaseCard);
            // South is banker, so the local hand is 13 tiles with no draw, and South discards
            // right after the start.
            DealSelf(SitDirection.South, ThirteenTiles());
            BeginPlay(Pai(MaJiangPaiTypes.Tong, 9));
            Play(SitDirection.South, wan5);

            MsgMjOperFlag flag = new MsgMjOperFlag();
            flag.Flag = MsgMjOperFlag.MJCardGrabType.Peng;
            flag.PlayedCard = MaJiangPai.Convert(wan5);
            Receive(flag);

            // The flag message, not the discard, raises the claim panel; only its peng button is
            // shown for a peng flag.
            GameObject panel = PanelRootChild("ButtonPanel(Clone)");
            Assert.True(panel.activeSelf);
            Assert.True(panel.transform.Find("PengButton").gameObject.activeSelf);
            Assert.False(panel.transform.Find("GangButton").gameObject.activeSelf);
            Assert.False(panel.transform.Find("HuButton").gameObject.activeSelf);

            ButtonPanelUtil.PengAction();
            Assert.Equal(MaJiangPai.Convert(wan5), Sent<MsgMjUserPeng>().OperCard);

            // The grant from the server is what forms the meld; the request alone changes nothing
            // in the hand.
            Grab(SitDirection.South, wan5, MjBaseDef.MJ_GRABTYPE_PENG);
            EngineLoop.Tick(0.1f);

            MajiangFu fu = GamingData.CardPlayers[(int)SitDirection.East].pai;
            // 13 − the Wan 5 pair = 11; the meld comes from Right because South sits to East's
            // right, South's discard leaves its pile, and the panel is destroyed.
            Assert.Equal(11, fu.shouzhong.MjList.Count);
            Assert.Equal(0, CountOf(fu.shouzhong.MjList, wan5));
            MajiangPengGang meld = Assert.Single(fu.pengGangList);
            Assert.Equal(PengGangType.peng, meld.Type);
            Assert.Equal(0, MaJiangPaiDefaultComparer.CompareTo(wan5, meld.Pai));
            Assert.Equal(Orientation.Right, meld.PaiFromWhere);
            Assert.Empty(GamingData.CardPlayers[(int)SitDirection.South].pai.dachu.MjList);
            Assert.True(panel == null);
        }

        /// <summary>
        /// Each kong kind the server grants becomes its meld type (concealed on the first draw,
        /// exposed on a discard, added to a pung) and takes its own count of tiles from the hand.
        /// </summary>
        [Fact]
        public void Gang_GrabTypesBecomeConcealedExposedAndAddedKongs()
        {
            MaJiangPai wan5 = Pai(MaJiangPaiTypes.Wan, 5);
            MaJiangPai tong2 = Pai(MaJiangPaiTypes.Tong, 2);
            MaJiangPai tiao6 = Pai(MaJiangPaiTypes.Tiao, 6);
            NewScene(MjGameStateType.DealBaseCard);
            // Three Wan 5, three Tong 2 and three Tiao 6 plus Wan 1 2 3 and Tong 8; the Tong 2
            // draw makes a fourth for the concealed kong.
            DealSelf(SitDirection.East, wan5, wan5, wan5, tong2, tong2, tong2, tiao6, tiao6, tiao6,
                Pai(MaJiangPaiTypes.Wan, 1), Pai(MaJiangPaiTypes.Wan, 2), Pai(MaJiangPaiTypes.Wan, 3), Pai(MaJiangPaiTypes.Tong, 8));
            BeginPlay(tong2);
            MajiangFu fu = GamingData.CardPlayers[(int)SitDirection.East].pai;

            Grab(SitDirection.East, tong2, MjBaseDef.MJ_GRABTYPE_GANG_AN);
            Assert.Equal(PengGangType.anGang, fu.pengGangList[0].Type);
            Assert.Equal(Orientation.Self, fu.pengGangList[0].PaiFromWhere);
            Assert.Equal(0, CountOf(fu.shouzhong.MjList, tong2));
            // 13 + 1 drawn − 4 = 10, and the drawn slot is emptied.
            Assert.Equal(10, fu.shouzhong.MjList.Count);
            Assert.Null(fu.mopai);

            Play(SitDirection.South, wan5);
            // With this grab type the meld comes out exposed (mingGang) from Right; 10 − the three
            // Wan 5 = 7.
            Grab(SitDirection.South, wan5, MjBaseDef.MJ_MAX_USER);
            Assert.Equal(PengGangType.mingGang, fu.pengGangList[1].Type);
            Assert.Equal(Orientation.Right, fu.pengGangList[1].PaiFromWhere);
            Assert.Equal(7, fu.shouzhong.MjList.Count);
            Assert.Empty(GamingData.CardPlayers[(int)SitDirection.South].pai.dachu.MjList);

            Play(SitDirection.West, tiao6);
            // The peng takes two Tiao 6 (7 → 5) and the added kong one more (5 → 4); the count
            // stays 3 because the added kong turns the pung into buGang instead of adding a fourth
            // meld.
            Grab(SitDirection.West, tiao6, MjBaseDef.MJ_GRABTYPE_PENG);
            Grab(SitDirection.East, tiao6, MjBaseDef.MJ_GRABTYPE_GANG_MX);
            Assert.Equal(3, fu.pengGangList.Count);
            Assert.Equal(PengGangType.buGang, fu.pengGangList[2].Type);
            Assert.Equal(Orientation.Against, fu.pengGangList[2].PaiFromWhere);
            Assert.Equal(0, CountOf(fu.shouzhong.MjList, tiao6));
            Assert.Equal(4, fu.shouzhong.MjList.Count);
        }

        /// <summary>
        /// The server says which discards leave the hand waiting; the ting button greys the other
        /// tiles, and selecting one of those discards shows the tiles it would win on.
        /// </summary>
        [Fact]
        public void ChaTing_SelectedTileShowsItsWinningTiles()
        {
            // The two waiting discards offered are Tiao 1 (the draw) and Tiao 9; every other tile
            // is expected to be greyed.
            MaJiangPai tiao9 = Pai(MaJiangPaiTypes.Tiao, 9);
            NewScene(MjGameStateType.DealBaseCard);
            DealSelf(SitDirection.East, ThirteenTiles());
            BeginPlay(Pai(MaJiangPaiTypes.Tiao, 1));

            MsgChaTingWhenPlayCard ting = new MsgChaTingWhenPlayCard();
            ting.TingPlayCardList = new[]
            {
                Ting(Pai(MaJiangPaiTypes.Tiao, 1), Pai(MaJiangPaiTypes.Tiao, 6), Pai(MaJiangPaiTypes.Tong, 6)),
                Ting(tiao9, Pai(MaJiangPaiTypes.Tong, 6), Pai(MaJiangPaiTypes.Tong, 9), Pai(MaJiangPaiTypes.Wan, 4)),
            };
            Receive(ting);

            GameObject button = PanelRootChild("ChaTingButton(Clone)");
            Assert.True(button.activeSelf);
            // After the ting click, cover1 marks a tile that would not leave the hand waiting:
            // Tiao 9 stays bright, Wan 1 is greyed.
            button.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            Assert.False(Tile(SitDirection.East, MJPUIType.SHOU, tiao9).transform.Find("cover1").gameObject.activeSelf);
            Assert.True(Tile(SitDirection.East, MJPUIType.SHOU, Pai(MaJiangPaiTypes.Wan, 1)).transform.Find("cover1").gameObject.activeSelf);

            MJPUIEvent ev = new MJPUIEvent();
            ev.type = MJPUIEvent.EVENT.SELECT;
            // A select in OUTCARD state, not a discard, is what opens the winning-tiles panel for
            // that tile.
            ev.state = MJPUIOPState.OUTCARD;
            ev.value = tiao9;
            ev.obj = Tile(SitDirection.East, MJPUIType.SHOU, tiao9);
            MJPUIOp.Handle(ev);

            List<string> shown = new List<string>();
            foreach (Transform tile in PanelRootChild("ChaTingPanel(Clone)").transform)
            {
                if (tile.name == "TingPai(Clone)")
                {
                    shown.Add(tile.Find("Sprite").GetComponent<UISprite>().spriteName);
                }
            }
            // The panel lists the winning tiles in the order of CanHuCardList, here Tong 6, Tong 9
            // and Wan 4 for Tiao 9.
            Assert.Equal(new[] { Pai(MaJiangPaiTypes.Tong, 6).getSpriteName(), Pai(MaJiangPaiTypes.Tong, 9).getSpriteName(), Pai(MaJiangPaiTypes.Wan, 4).getSpriteName() }, shown);
        }

        /// <summary>
        /// Fan counts up and CardNum counts down with the index: three winning tiles get Fan 1, 2,
        /// 3 and 4, 3, 2 tiles left.
        /// </summary>
        private static TingBaseInfo Ting(MaJiangPai play, params MaJiangPai[] hu)
        {
            TingBaseInfo info = new TingBaseInfo();
            info.CanPlayCard = MaJiangPai.Convert(play);
            info.CanHuCardList = new CanHuCardInfo[hu.Length];
            for (int i = 0; i < hu.Length; i++)
            {
                info.CanHuCardList[i] = new CanHuCardInfo();
                info.CanHuCardList[i].Card = MaJiangPai.Convert(hu[i]);
                info.CanHuCardList[i].Fan = i + 1;
                info.CanHuCardList[i].CardNum = 4 - i;
            }
            return info;
        }

        /// <summary>
        /// Before choosing the three tiles to change, the hand is shown with every suit of fewer
        /// than three tiles greyed; the first draw counts toward its suit.
        /// </summary>
        [Fact]
        public void CheckHandCards_GreysSuitsWithFewerThanThreeTiles()
        {
            NewScene(MjGameStateType.DealBaseCard);
            // Wan 1 2, Tong 1 2 and Tiao 1 to 9 make 13; the Wan 3 draw brings Wan to three, so
            // only Tong stays under three.
            List<MaJiangPai> hand = new List<MaJiangPai> { Pai(MaJiangPaiTypes.Wan, 1), Pai(MaJiangPaiTypes.Wan, 2), Pai(MaJiangPaiTypes.Tong, 1), Pai(MaJiangPaiTypes.Tong, 2) };
            for (int i = 1; i <= 9; i++)
            {
                hand.Add(Pai(MaJiangPaiTypes.Tiao, i));
            }
            DealSelf(SitDirection.East, hand.ToArray());
            FirstDraw(Pai(MaJiangPaiTypes.Wan, 3));

            Receive(new MsgCheckHandCards());
            Run(3f);

            List<MJPUIInfo> tiles = new List<MJPUIInfo>(MJPUI.Instance.Data.Get(SitDirection.East, MJPUIType.SHOU));
            tiles.AddRange(MJPUI.Instance.Data.Get(SitDirection.East, MJPUIType.MO));
            Assert.Equal(14, tiles.Count);
            foreach (MJPUIInfo tile in tiles)
            {
                // Both sides are booleans, so the check holds only when a tile is greyed exactly
                // when it is a Tong.
                Assert.True(tile.value.MjType == MaJiangPaiTypes.Tong == tile.obj.transform.Find("cover1").gameObject.activeSelf, tile.value + " grey state");
            }
        }

        /// <summary>
        /// Once all four seats have put down their three tiles, the dice decide where the heaps
        /// go: an odd sum swaps across, 2, 6 and 10 turn clockwise, multiples of four anticlockwise.
        /// </summary>
        [Theory]
        [InlineData(1, 2, 0, -100)]
        [InlineData(2, 4, 100, 0)]
        [InlineData(3, 5, -100, 0)]
        public void DiceChangeCard_DiceSumTurnsTheHeaps(byte dice1, byte dice2, float topX, float topY)
        {
            NewScene(MjGameStateType.DealBaseCard);
            DealSelf(SitDirection.East, ThirteenTiles());
            FirstDraw(Pai(MaJiangPaiTypes.Tiao, 1));
            // seat % 4 sends South, West, North and finally East; only the local East choice
            // carries real tiles, the others arrive face down as NULL.
            for (int seat = 1; seat <= 4; seat++)
            {
                MsgChooseCards choose = new MsgChooseCards();
                choose.Idx = (SitDirection)(seat % 4);
                choose.ChooseCards = seat == 4
                    ? new[] { MaJiangPai.Convert(Pai(MaJiangPaiTypes.Tiao, 6)), MaJiangPai.Convert(Pai(MaJiangPaiTypes.Tiao, 6)), MaJiangPai.Convert(Pai(MaJiangPaiTypes.Tiao, 9)) }
                    : new[] { MjUICardType.NULL, MjUICardType.NULL, MjUICardType.NULL };
                Receive(choose);
            }
            // The four heaps sit at the top, bottom, left and right of the table, as the prefab lays
            // them out.
            Change3Cards heaps = Assert.Single(Object.FindObjectsOfType<Change3Cards>());
            // The heaps are set to fixed points so their move after the dice can be read from
            // where the top heap ends up.
            heaps.u_Top.transform.localPosition = new Vector3(0, 100, 0);
            heaps.u_Bottom.transform.localPosition = new Vector3(0, -100, 0);
            heaps.u_Left.transform.localPosition = new Vector3(-100, 0, 0);
            heaps.u_Right.transform.localPosition = new Vector3(100, 0, 0);
            // All four choices must be in before the dice message is acted on.
            Assert.Equal(4, Change3Cards.HasShowHeapNum);

            MsgDiceChangeCard dice = new MsgDiceChangeCard();
            dice.Dice1 = dice1;
            dice.Dice2 = dice2;
            Receive(dice);
            Assert.True(PanelRootChild("DiceAni(Clone)").activeSelf);
            // The roll plays its frames, the dice show their numbers for 3 s, then the heaps turn.
            for (int frame = 0; frame < 80; frame++)
            {
                EngineLoop.Tick(0.1f);
            }

            // Dice 1+2 = 3 is odd, so the top heap swaps across to the bottom (0, −100); 2+4 = 6
            // turns it clockwise to the right (100, 0); 3+5 = 8 turns it anticlockwise to the left
            // (−100, 0).
            Assert.Equal(new Vector3(topX, topY, 0), heaps.u_Top.transform.localPosition);
        }

        /// <summary>
        /// The game result replaces the other seats' hands and shows each seat's score on its
        /// settlement panel, one sprite a digit.
        /// </summary>
        [Fact]
        public void GameResult_CountShowsEachSeatsScore()
        {
            NewScene(MjGameStateType.PlayCard);
            // The table runs inside a normal (not match) room.
            PropertyInfo currentRoom = typeof(HallLogic).GetProperty("CurrentRoom");
            // CurrentRoom is a static property set through reflection; the old room is kept so the
            // finally block can put it back even if Receive throws.
            object room = currentRoom.GetValue(null);
            currentRoom.SetValue(null, new ServerRoom(20, 101, "room", 4, 4, 0, 0u, 0u, 0));
            // East (the local seat) wins 12, South and West lose 6 each, North stays at 0; each
            // seat's hand is two Tong of its seat number plus one.
            int[] scores = { 12, -6, -6, 0 };
            MsgMjGameResult result = new MsgMjGameResult();
            result.HuRstList = new MjBaseResult[4];
            result.CardHand = new MjUICardList[4];
            for (int i = 0; i < 4; i++)
            {
                GamingData.CardPlayers[i].Nickname = "player" + i;
                result.HuRstList[i] = new MjBaseResult();
                result.HuRstList[i].Score = scores[i];
                result.HuRstList[i].ExtendDefine.TotalScore = scores[i];
                result.CardHand[i] = new MjUICardList(Cards(Pai(MaJiangPaiTypes.Tong, i + 1), Pai(MaJiangPaiTypes.Tong, i + 1)));
            }

            try
            {
                Receive(result);
            }
            finally
            {
                currentRoom.SetValue(null, room);
            }

            // The result moves the game to GameEnd and replaces the hands: South's first tile is
            // Tong 2, North's second Tong 4.
            Assert.Equal(MjGameStateType.GameEnd, MaJiangGameModule.Instance.GameState);
            Assert.Equal(MaJiangPaiValues.V2, Hand(SitDirection.South)[0].MjValue);
            Assert.Equal(MaJiangPaiValues.V4, Hand(SitDirection.North)[1].MjValue);
            Dictionary<int, Count> panels = new Dictionary<int, Count>();
            foreach (Count count in Object.FindObjectsOfType<Count>())
            {
                panels[count.UserIndex] = count;
            }
            Assert.Equal(4, panels.Count);
            // Panels are keyed by orientation from the local seat: Self is East, Right South,
            // Against West, Left North.
            Count self = panels[(int)Orientation.Self];
            Assert.Equal("plus", self.CoinSymbol.spriteName);
            Assert.Equal("p_1", self.CoinNum.spriteName);
            List<string> digits = new List<string>();
            // The score is shown one sprite a digit under CoinNum's parent, so 12 reads as p_1
            // then p_2; a loss uses the m_ sprites, as West's m_6 shows.
            foreach (UISprite digit in self.CoinNum.transform.parent.GetComponentsInChildren<UISprite>())
            {
                if (digit.name.StartsWith("CoinNum"))
                {
                    digits.Add(digit.spriteName);
                }
            }
            Assert.Equal(new[] { "p_1", "p_2" }, digits);
            Assert.Equal("12", self.TotalFan.text);
            Assert.Equal("player1", panels[(int)Orientation.Right].UserNickname.text);
            Assert.Equal("minus", panels[(int)Orientation.Right].CoinSymbol.spriteName);
            Assert.Equal("m_6", panels[(int)Orientation.Against].CoinNum.spriteName);
            Assert.Equal("plus", panels[(int)Orientation.Left].CoinSymbol.spriteName);
            Assert.Equal("p_0", panels[(int)Orientation.Left].CoinNum.spriteName);
        }

        [Fact]
        public void Deal_ThirteenTilesReachTheHand()
        {
            // The module needs only a table, not a scene, to store a deal in the seat's hand.
            NewTable(MjGameStateType.PlayCard);
            MsgMjDealCards deal = new MsgMjDealCards();
            deal.Turn = SitDirection.East;
            byte[] cards = new byte[13];
            // Wan 1 to 9 fill indexes 0 to 8; i − 8 gives Tong 1 to 4 for indexes 9 to 12.
            for (int i = 0; i < 9; i++)
            {
                cards[i] = (byte)Card(MaJiangPaiTypes.Wan, i + 1);
            }
            for (int i = 9; i < 13; i++)
            {
                cards[i] = (byte)Card(MaJiangPaiTypes.Tong, i - 8);
            }
            deal.MyCards = new MjUICardList(cards);

            Receive(deal);

            List<MaJiangPai> hand = Hand(SitDirection.East);
            Assert.Equal(13, hand.Count);
            Assert.Equal(MaJiangPaiTypes.Wan, hand[0].MjType);
            Assert.Equal(MaJiangPaiValues.V1, hand[0].MjValue);
            Assert.Equal(MaJiangPaiTypes.Tong, hand[12].MjType);
            Assert.Equal(MaJiangPaiValues.V4, hand[12].MjValue);
        }

        [Fact]
        public void Deal_FrameGivesThirteenTilesForTheSeat()
        {
            MsgMjDealCards deal = new MsgMjDealCards();
            deal.Turn = SitDirection.South;
            byte[] cards = new byte[13];
            for (int i = 0; i < 9; i++)
            {
                cards[i] = (byte)Card(MaJiangPaiTypes.Wan, i + 1);
            }
            for (int i = 9; i < 13; i++)
            {
                cards[i] = (byte)Card(MaJiangPaiTypes.Tong, i - 8);
            }
            deal.MyCards = new MjUICardList(cards);

            // HandleMaJiangMsg decodes the frame and returns the message object without a table
            // set up, and marks that a message was received.
            MsgMjDealCards got = Assert.IsType<MsgMjDealCards>(MaJiangGameModule.Instance.HandleMaJiangMsg(Frame(deal)));

            Assert.Equal(SitDirection.South, got.Turn);
            Assert.Equal(13, got.MyCards.Length);
            MaJiangPai first = MaJiangPai.Convert(got.MyCards[0]);
            MaJiangPai last = MaJiangPai.Convert(got.MyCards[12]);
            Assert.Equal(MaJiangPaiTypes.Wan, first.MjType);
            Assert.Equal(MaJiangPaiValues.V1, first.MjValue);
            Assert.Equal(MaJiangPaiTypes.Tong, last.MjType);
            Assert.Equal(MaJiangPaiValues.V4, last.MjValue);
            Assert.True(MaJiangGameModule.Instance.HasReceiveMsgs);
        }

        /// <summary>
        /// MsgUserHu reads the result text by its length and then the hands and piles behind it,
        /// so every part must land on the right seat.
        /// </summary>
        [Fact]
        public void UserHu_ResultHandsAndPilesReadBackBySeat()
        {
            MjBaseResult win = new MjBaseResult();
            win.Score = 6;
            win.HuType = HuTypes.QING;
            win.HuCard = Card(MaJiangPaiTypes.Tiao, 5);
            win.FangPao = 2;
            win.ExtendDefine.TotalScore = 6;
            MjHuBaseData hu = new MjHuBaseData();
            hu.Idx = SitDirection.West;
            hu.Card = Card(MaJiangPaiTypes.Tiao, 5);
            hu.Fan = 6;
            win.ExtendDefine.HuList = new[] { hu };
            MjBaseResult lose = new MjBaseResult();
            lose.Score = -6;

            MjPileInfo peng = new MjPileInfo();
            peng.Card = Card(MaJiangPaiTypes.Wan, 7);
            peng.Type = MjBaseDef.MJ_GRABTYPE_PENG;
            peng.From = SitDirection.North;

            MsgUserHu msg = new MsgUserHu();
            // Null entries and a CardHand shorter than the seat count test that the reader keeps
            // each part on its seat; MjUICardList(null) reads back as length 0.
            msg.HuRstList = new[] { win, null, lose, null };
            msg.CardHand = new[] { new MjUICardList(new[] { (byte)Card(MaJiangPaiTypes.Tiao, 5), (byte)Card(MaJiangPaiTypes.Tiao, 5) }), new MjUICardList(null) };
            msg.CardPiles = new[] { new MjPileInfoList(new[] { peng }) };

            MsgUserHu got = Assert.IsType<MsgUserHu>(MaJiangGameModule.Instance.HandleMaJiangMsg(Frame(msg)));

            Assert.Equal(4, got.HuRstList.Length);
            Assert.Equal(6, got.HuRstList[0].Score);
            Assert.Equal(HuTypes.QING, got.HuRstList[0].HuType);
            Assert.Equal(2, got.HuRstList[0].FangPao);
            Assert.Equal(SitDirection.West, got.HuRstList[0].ExtendDefine.HuList[0].Idx);
            Assert.Equal(6, got.HuRstList[0].ExtendDefine.HuList[0].Fan);
            Assert.Null(got.HuRstList[1]);
            Assert.Equal(-6, got.HuRstList[2].Score);
            Assert.Equal(2, got.CardHand[0].Length);
            Assert.Equal(0, got.CardHand[1].Length);
            Assert.Equal(MjBaseDef.MJ_GRABTYPE_PENG, got.CardPiles[0][0].Type);
            Assert.Equal(SitDirection.North, got.CardPiles[0][0].From);
        }

        [Fact]
        public void UserHu_WinOnADiscardNamesTheWinner()
        {
            // South wins on West's discard: the discard's seat is West, the name South's.
            NewTable(MjGameStateType.PlayCard);
            for (int i = 0; i < 4; i++)
            {
                GamingData.CardPlayers[i].Nickname = "player" + i;
            }
            MjBaseResult win = new MjBaseResult();
            win.Score = 6;
            win.HuType = HuTypes.BASE;
            win.HuCard = Card(MaJiangPaiTypes.Tiao, 5);
            // FangPao holds the discarder's seat index; dealWithHuMsg takes it as DstTurn and
            // names the winner by the index of the winning entry, here 1, so player1.
            win.FangPao = (int)SitDirection.West;
            MjBaseResult lose = new MjBaseResult();
            lose.Score = -6;

            HuResult result = HuUtil.dealWithHuMsg(new[] { null, win, lose, null });

            Assert.Equal(SitDirection.West, result.DstTurn);
            Assert.Equal("player1", result.userName);
        }

        [Fact]
        public void UnknownOrCutFrame_GivesNoMessage()
        {
            MsgMjPlayCard play = new MsgMjPlayCard();
            play.Turn = SitDirection.East;
            play.Card = Card(MaJiangPaiTypes.Wan, 3);
            MsgItem item = Frame(play);
            Assert.IsType<MsgMjPlayCard>(MaJiangGameModule.Instance.HandleMaJiangMsg(item));

            // A frame shorter than its length header is dropped.
            byte[] cut = new byte[((byte[])item.msg).Length - 1];
            Array.Copy((byte[])item.msg, cut, cut.Length);
            Assert.Null(MaJiangGameModule.Instance.HandleMaJiangMsg(new MsgItem(18, 54, cut)));

            // The client's own peng request is not a message the table receives.
            MsgMjUserPeng peng = new MsgMjUserPeng();
            peng.OperCard = Card(MaJiangPaiTypes.Wan, 3);
            Assert.Null(MaJiangGameModule.Instance.HandleMaJiangMsg(Frame(peng)));
        }
    }
}
