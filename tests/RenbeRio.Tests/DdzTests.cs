using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.DDZ3P;
using Eldeto.DDZ4P;
using Eldeto.Game.Utility.Convert;
using EvtaLin.DouNiu.Base;
using GameServer;
using RenbeRio.Modules;
using UnityEngine;
using Xunit;
using CARDType4P = Eldeto.DDZ4P.CARDType;
using CARDType3P = Eldeto.DDZ3P.CARDType;

namespace RenbeRio.Tests
{
    /// <summary>
    /// A loopback game server the client's one connection (SyComPacker) is pointed at; it hands
    /// back the card-game frames the table sends, unmasked.
    /// </summary>
    public sealed class DdzServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly Socket client;

        public DdzServer()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var accept = listener.AcceptSocketAsync();
            if (!SyComPacker.Singleton.Reconnect("127.0.0.1", port))
                throw new InvalidOperationException("SyComPacker could not connect to 127.0.0.1:" + port);
            if (!accept.Wait(5000))
                throw new TimeoutException("no connection on 127.0.0.1:" + port);
            client = accept.Result;
            client.ReceiveTimeout = 5000;
        }

        /// <summary>
        /// Reads frames until one of main id 18 (the card game) arrives; returns its sub id and body.
        /// </summary>
        public byte[] ReadGameFrame(out byte idSub)
        {
            while (true)
            {
                var head = ReadExactly(MsgPacket.HEAD_SIZE);
                var body = ReadExactly((head[0] | ((head[1] & 0x7F) << 8)) - MsgPacket.HEAD_SIZE);
                for (var i = 0; i < body.Length; i++)
                    body[i] ^= MsgPacket.XOR_KEY;
                if (head[2] >> 2 == 18)
                {
                    idSub = head[3];
                    return body;
                }
            }
        }

        /// <summary>
        /// True when nothing more arrives within the time.
        /// </summary>
        public bool IsQuiet(int ms)
        {
            return !client.Poll(ms * 1000, SelectMode.SelectRead);
        }

        private byte[] ReadExactly(int count)
        {
            var buf = new byte[count];
            var got = 0;
            while (got < count)
            {
                var n = client.Receive(buf, got, count - got, SocketFlags.None);
                if (n == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                got += n;
            }
            return buf;
        }

        public void Dispose()
        {
            SyComPacker.Singleton.Disconnect();
            client.Close();
            listener.Stop();
        }
    }

    /// <summary>
    /// Dou-di-zhu rules through the table scripts. Cards are colour * 100 + point: 1 is the ace,
    /// 2 the two, 3..13 the rest, and 514/515 the jokers.
    /// </summary>
    public class DdzTests : IClassFixture<DdzServer>
    {
        private readonly DdzServer server;

        public DdzTests(DdzServer server)
        {
            this.server = server;
        }

        private static List<int> Cards(params int[] cards)
        {
            return new List<int>(cards);
        }

        /// <summary>
        /// Puts the scripts on one object, as the table scene does, and runs a frame so their Start
        /// picks up the card-type script beside them.
        /// </summary>
        private static GameObject Table(params System.Type[] scripts)
        {
            var table = new GameObject("DdzTable");
            foreach (var script in scripts)
            {
                table.AddComponent(script);
            }
            EngineLoop.Tick(0.02f);
            return table;
        }

        [Fact]
        public void PlayCardType4P_RecognisesEachShape()
        {
            var type = new GameObject("PlayCardType").AddComponent<PlayCardType>();

            Assert.Equal(CARDType4P.ctOne, type.IsCanPlay(Cards(305)));
            Assert.Equal(5, type.Value);
            Assert.Equal(CARDType4P.ctTwo, type.IsCanPlay(Cards(305, 405)));
            Assert.Equal(CARDType4P.ctSerial, type.IsCanPlay(Cards(103, 204, 305, 406, 107)));
            Assert.Equal(CARDType4P.ctPlaneTwo, type.IsCanPlay(Cards(103, 203, 303, 104, 204, 304, 107, 207, 108, 208)));
            Assert.Equal(CARDType4P.ctBomb4, type.IsCanPlay(Cards(109, 209, 309, 409)));
            // A bomb of n cards is ctBomb4 + n - 4: five nines one step up, eleven nines ctBomb11.
            Assert.Equal(CARDType4P.ctBomb4 + 1, type.IsCanPlay(Cards(109, 209, 309, 409, 109)));
            Assert.Equal(CARDType4P.ctBomb11, type.IsCanPlay(Cards(109, 209, 309, 409, 109, 209, 309, 409, 109, 209, 309)));
            Assert.Equal(CARDType4P.ctBombJ, type.IsCanPlay(Cards(514, 515, 514, 515)));
            Assert.Equal(999, type.Value);
            Assert.Equal(CARDType4P.ctError, type.IsCanPlay(Cards(103, 205)));
            Assert.Equal(CARDType4P.ctError, type.IsCanPlay(Cards()));
        }

        [Fact]
        public void PlayCardType3P_RecognisesEachShape()
        {
            var type = new GameObject("PlayCardTypeDDZ3P").AddComponent<PlayCardTypeDDZ3P>();

            Assert.Equal(CARDType3P.ctOne, type.IsCanPlay(Cards(305)));
            Assert.Equal(CARDType3P.ctTwo, type.IsCanPlay(Cards(305, 405)));
            Assert.Equal(CARDType3P.ctThreeOne, type.IsCanPlay(Cards(107, 207, 307, 104)));
            Assert.Equal(CARDType3P.ctSerial, type.IsCanPlay(Cards(103, 204, 305, 406, 107)));
            Assert.Equal(CARDType3P.ctPlaneTwo, type.IsCanPlay(Cards(103, 203, 303, 104, 204, 304, 107, 207, 108, 208)));
            Assert.Equal(CARDType3P.ctBomb4, type.IsCanPlay(Cards(109, 209, 309, 409)));
            Assert.Equal(CARDType3P.ctBombJ, type.IsCanPlay(Cards(514, 515)));
            Assert.Equal(CARDType3P.ctError, type.IsCanPlay(Cards(103, 205)));
        }

        [Fact]
        public void PlayCardType4P_TripleWithSixPairsIsNoPlane()
        {
            var type = new GameObject("PlayCardType").AddComponent<PlayCardType>();

            // One triple takes one pair: three threes with the pairs four to nine is no play.
            Assert.Equal(CARDType4P.ctError, type.IsCanPlay(Cards(103, 203, 303, 104, 204, 105, 205, 106, 206, 107, 207, 108, 208, 109, 209)));
        }

        [Fact]
        public void PlayCardType3P_PlaneKeyIsSetForThisPlay()
        {
            var type = new GameObject("PlayCardTypeDDZ3P").AddComponent<PlayCardTypeDDZ3P>();

            // Aces with kings rank above the kings, whatever the play checked before.
            Assert.Equal(CARDType3P.ctOne, type.IsCanPlay(Cards(305)));
            Assert.Equal(CARDType3P.ctPlane, type.IsCanPlay(Cards(101, 201, 301, 113, 213, 313)));
            Assert.Equal(14, type.Value);
            // Threes to fives with a five, a seven and an eight as wings are keyed by the threes.
            Assert.Equal(CARDType3P.ctPlaneTwo, type.IsCanPlay(Cards(103, 203, 303, 104, 204, 304, 105, 205, 305, 405, 107, 108)));
            Assert.Equal(3, type.Value);
        }

        [Fact]
        public void Tips4P_OffersBeatingPlaysThenBombs()
        {
            var table = Table(typeof(PlayCardType), typeof(TipsLogic));
            var tips = table.GetComponent<TipsLogic>();
            var hand = Cards(303, 405, 108, 208, 110, 210, 310, 410);

            // A pair of sevens: the pair of eights, the tens as a pair, then the tens as a bomb.
            var hints = tips.GetCardListFromHandByList(hand, Cards(107, 207), CARDType4P.ctTwo);
            Assert.Equal(new[] { Cards(8, 8), Cards(10, 10), Cards(10, 10, 10, 10) }, hints);

            // Nothing beats a pair of twos but the bomb.
            hints = tips.GetCardListFromHandByList(hand, Cards(102, 202), CARDType4P.ctTwo);
            Assert.Equal(new[] { Cards(10, 10, 10, 10) }, hints);

            // Without a bomb in hand there is no hint at all.
            hints = tips.GetCardListFromHandByList(Cards(303, 405, 108, 208), Cards(102, 202), CARDType4P.ctTwo);
            Assert.Empty(hints);
        }

        [Fact]
        public void Tips3P_OffersBeatingPlaysThenBombs()
        {
            var table = Table(typeof(PlayCardTypeDDZ3P), typeof(TipsLogicDDZ3P));
            var tips = table.GetComponent<TipsLogicDDZ3P>();
            var hand = Cards(303, 405, 108, 208, 110, 210, 310, 410);

            // A pair of sevens: the pair of eights, the tens as a pair, then the tens as a bomb.
            var hints = tips.GetCardListFromHandByList(hand, Cards(107, 207), CARDType3P.ctTwo);
            Assert.Equal(new[] { Cards(8, 8), Cards(10, 10), Cards(10, 10, 10, 10) }, hints);

            // Nothing beats a pair of twos but the bomb.
            hints = tips.GetCardListFromHandByList(hand, Cards(102, 202), CARDType3P.ctTwo);
            Assert.Equal(new[] { Cards(10, 10, 10, 10) }, hints);

            // Without a bomb in hand there is no hint at all.
            hints = tips.GetCardListFromHandByList(Cards(303, 405, 108, 208), Cards(102, 202), CARDType3P.ctTwo);
            Assert.Empty(hints);
        }

        [Fact]
        public void Tips4P_PlanesAboveThePlayAndBombsOverAces()
        {
            var table = Table(typeof(PlayCardType), typeof(TipsLogic));
            var tips = table.GetComponent<TipsLogic>();
            var plane = Cards(103, 203, 303, 104, 204, 304, 107, 207, 108, 208);

            // Triples 5 to 7 over 333444: the planes 5-6 and 6-7, each with the pairs 9-10 as wings.
            var hints = tips.GetTipsPlaneWithWingCard(Cards(105, 205, 305, 106, 206, 306, 107, 207, 307, 109, 209, 110, 210), plane);
            Assert.Equal(new[] { Cards(6, 6, 6, 5, 5, 5, 10, 10, 9, 9), Cards(7, 7, 7, 6, 6, 6, 10, 10, 9, 9) }, hints);

            // Kings and aces: the plane K-A.
            hints = tips.GetTipsPlaneWithWingCard(Cards(113, 213, 313, 101, 201, 301, 109, 209, 110, 210), plane);
            Assert.Equal(new[] { Cards(1, 1, 1, 13, 13, 13, 10, 10, 9, 9) }, hints);

            // Four twos beat four aces.
            hints = tips.GetCardListFromHandByList(Cards(102, 202, 302, 402, 105), Cards(401, 301, 201, 101), CARDType4P.ctBomb4);
            Assert.Equal(new[] { Cards(2, 2, 2, 2) }, hints);
        }

        [Fact]
        public void Tips3P_PlanesFourWithTwoAndBombsAboveThePlay()
        {
            var table = Table(typeof(PlayCardTypeDDZ3P), typeof(TipsLogicDDZ3P));
            var tips = table.GetComponent<TipsLogicDDZ3P>();

            // Triples 5 to 7 over 333444 with two pairs: the planes 5-6 and 6-7, with the pairs 9 and 10.
            var hints = tips.GetCardListFromHandByList(Cards(105, 205, 305, 106, 206, 306, 107, 207, 307, 109, 209, 110, 210),
                Cards(103, 203, 303, 104, 204, 304, 107, 207, 108, 208), CARDType3P.ctPlaneTwo);
            Assert.Equal(new[] { Cards(6, 6, 6, 5, 5, 5, 9, 9, 10, 10), Cards(7, 7, 7, 6, 6, 6, 9, 9, 10, 10) }, hints);

            // Four fives with two singles: the nines with two singles, then the nines as a bomb; the hand stays whole.
            var hand = Cards(109, 209, 309, 409, 106, 107, 111);
            hints = tips.GetCardListFromHandByList(hand, Cards(105, 205, 305, 405, 103, 104), CARDType3P.ctBombBringTwo);
            Assert.Equal(new[] { Cards(9, 9, 9, 9, 6, 7), Cards(9, 9, 9, 9) }, hints);
            Assert.Equal(Cards(109, 209, 309, 409, 106, 107, 111), hand);

            // Four twos beat four aces.
            hints = tips.GetCardListFromHandByList(Cards(102, 202, 302, 402, 105), Cards(401, 301, 201, 101), CARDType3P.ctBomb4);
            Assert.Equal(new[] { Cards(2, 2, 2, 2) }, hints);
        }

        /// <summary>
        /// A pickled message with no fields but its id, as the Lua side derives them.
        /// </summary>
        private sealed class OnlyIdMsg : MsgOnlyIdBase
        {
            public OnlyIdMsg(uint msgId) : base(msgId)
            {
                m_PyClassName = "OnlyIdMsg";
            }
        }

        [Fact]
        public void Pickle_BytesAbove0x7F_StayOneByte()
        {
            // The id 200 is one BinInt1 byte; it must reach the wire as that one byte.
            var buff = new byte[64];
            var offset = 0;
            Assert.True(new OnlyIdMsg(200).Pack(buff, ref offset));
            var body = new byte[offset];
            System.Array.Copy(buff, body, offset);
            Assert.Equal(200, PickleUtility.ParseIntMember(null, body, "nMsgID"));

            // A string's length counts its bytes, not its characters.
            var text = PickleUtility.PK_ENCODING.GetBytes(PickleUtility.PkString("牛牛"));
            Assert.Equal(8, text.Length);
            var at = 0;
            Assert.Equal("牛牛", PickleUtility.UnPkString(text, ref at));
        }

        [Fact]
        public void Pickle_ListOfListsCountsEachListSeperator()
        {
            // [[1, 2], [3, 4]] pickled: the first inner list starts right after the outer one's.
            byte[] data = { 0x80, 0x02, 0x5d, 0x71, 0x00, 0x28, 0x5d, 0x71, 0x01, 0x28, 0x4b, 0x01, 0x4b, 0x02, 0x65,
                0x5d, 0x71, 0x02, 0x28, 0x4b, 0x03, 0x4b, 0x04, 0x65, 0x65, 0x2e };
            Assert.Equal(3, PickleUtility.GetListSeperatorNum(data, 0, 0));
        }

        [Fact]
        public void NiuNiu_MessagePackedAndReadBackThroughMsgFactory()
        {
            var sent = new Msg_Buttom_BroadCast { Seat = 3, Bottom = 0x01020380 };
            var frame = new byte[64];
            var end = sent.PackMe(frame);
            Assert.Equal(17, end);
            MsgFactory.RegisterMsgType(sent.MsgId, typeof(Msg_Buttom_BroadCast).FullName);

            // The hall link frames it: main 18, sub 54, the body unmasked.
            byte[] received = null;
            var link = new MsgPacket(frame, end, MsgPacketSource.RECEIVED);
            link.Unpack(null, (data, len, off, ids) =>
            {
                Assert.Equal(18, ids.ids.idMain);
                Assert.Equal(54, ids.ids.idSub);
                received = data;
                return true;
            });

            var read = MsgFactory.PythonMsg_to_CSharp(new MsgItem(18, 54, received));
            var broadcast = Assert.IsType<Msg_Buttom_BroadCast>(read);
            Assert.Equal(5308435u, broadcast.MsgId);
            Assert.Equal(3, broadcast.Seat);
            Assert.Equal(0x01020380u, broadcast.Bottom);
        }

        [Fact]
        public void GameDataDraleren4P_PacksToItsSize()
        {
            // The snapshot with each seat's doubling packs isDouble where the other layout packs nBaseMoney.
            Assert.Equal(DDZ4PMsgs._DDZ_GameData_Draleren._SIZE, new DDZ4PMsgs._DDZ_GameData_Draleren().ToBytes().Length);
        }

        [Fact]
        public void Bid4P_CallGoesOutAsDdzCall()
        {
            Assert.True(MessageSendInterface.Singleton.sendCall(2));

            byte idSub;
            var body = server.ReadGameFrame(out idSub);
            Assert.Equal(DDZ4PMsgs.DDZ_MSG_CALL, idSub);
            var call = (DDZ4PMsgs._DDZ_Call)Eldeto.Common.Utils.BytesToStruct(body, typeof(DDZ4PMsgs._DDZ_Call), 0);
            Assert.Equal(DDZ4PMsgs._DDZ_Call._SIZE, body.Length);
            Assert.Equal(2, call.Score);
        }

        [Fact]
        public void Play4P_PairGoesOutAsItsCardSlots()
        {
            var type = new GameObject("PlayCardType").AddComponent<PlayCardType>();
            var pair = Cards(305, 405);
            Assert.True(MessageSendInterface.Singleton.SendPlayCards(pair, type.IsCanPlay(pair)));

            byte idSub;
            var body = server.ReadGameFrame(out idSub);
            Assert.Equal(DDZ4PMsgs.DDZ_MSG_PLAYCARD, idSub);
            var play = (DDZ4PMsgs._DDZ_PlayCard)Eldeto.Common.Utils.BytesToStruct(body, typeof(DDZ4PMsgs._DDZ_PlayCard), 0);
            Assert.Equal(DDZ4PMsgs._DDZ_PlayCard._SIZE, body.Length);
            // The fives (server point 2) of colours 3 and 4 fill slots 2*4+2 and 2*4+3.
            var slots = new byte[DDZ4PMsgs.dMaxCardVariety * 4];
            slots[10] = 1;
            slots[11] = 1;
            Assert.Equal(slots, play.PlayedCards.CardNums);
            Assert.Equal(2, play.PlayedCards.CardSums[2]);
            Assert.Equal(2, play.PlayedCards.TotalCardsNum);
            Assert.Equal(CARDType4P.ctTwo, play.PlayedCards.Ct);

            // The server's piles read back as the same cards.
            var back = new List<int>();
            MessageSendInterface.Singleton.ExchangeCardToMyCard(play.PlayedCards, back);
            Assert.Equal(pair, back);
        }

        [Fact]
        public void PlayControl_InvalidSetIsRefusedAndNothingGoesOut()
        {
            // The table object as built, before Start: the type check alone decides.
            var table4P = new GameObject("DdzTable4P");
            table4P.AddComponent<PlayCardType>();
            Assert.False(table4P.AddComponent<PlayControl>().OnCheckAvi(Cards(103, 205)));

            var table3P = new GameObject("DdzTable3P");
            table3P.AddComponent<PlayCardTypeDDZ3P>();
            Assert.False(table3P.AddComponent<PlayControlDDZ3P>().OnCheckAvi(Cards(103, 205)));

            Assert.True(server.IsQuiet(300));
        }

        [Fact]
        public void Play3P_PairGoesOutAsItsCardBits()
        {
            Assert.True(MessageSendDDZ3P.Singleton.SendPlayCards(Cards(305, 405)));

            byte idSub;
            var body = server.ReadGameFrame(out idSub);
            Assert.Equal(49, idSub);
            var play = (_DDZ3_UserPlayCard)Eldeto.Common.Utils.BytesToStruct(body, typeof(_DDZ3_UserPlayCard), 0);
            // Row 3 (the fives), two bits a colour: suit 3 in column 3, suit 4 in column 2.
            Assert.Equal(0x50000000, play.PlayCard.dwCards0);
            Assert.Equal(0, play.PlayCard.dwCards1);
            Assert.Equal(0, play.PlayCard.dwCards2);
            Assert.Equal(0, play.PlayCard.wCards3);
            Assert.Equal(2, play.PlayCardNums);
        }

        [Fact]
        public void GameEnd4P_HandsAndScoresReadBackBySeat()
        {
            // The server's end message: seat 0 still holds a five and a joker, seat 2 won 6.
            var end = new DDZ4PMsgs._DDZ_GameEnd20();
            end.HandCards[0].CardNums[10] = 1;
            end.HandCards[0].CardNums[52] = 1;
            end.HandCards[0].TotalCardsNum = 2;
            end.m_Reason = Eldeto.gd.EndReason.erNormal;
            end.m_roomScoreMoney.UserNum = 4;
            end.m_roomScoreMoney.iScore[0] = -2;
            end.m_roomScoreMoney.iScore[1] = -2;
            end.m_roomScoreMoney.iScore[2] = 6;
            end.m_roomScoreMoney.iScore[3] = -2;
            end.m_roomScoreMoney.iMaxTotalMoney = 100000;
            end.m_byRunAwayUser = 3;
            var body = end.ToBytes();
            var frame = new byte[MsgPacket.HEAD_SIZE + body.Length];
            Array.Copy(body, 0, frame, MsgPacket.HEAD_SIZE, body.Length);

            // Read as PlayControl.ConvertToStruct reads the frame, past its 4-byte head.
            var read = (DDZ4PMsgs._DDZ_GameEnd20)Eldeto.Common.Utils.BytesToStruct(frame, typeof(DDZ4PMsgs._DDZ_GameEnd20), 4);
            Assert.Equal(Eldeto.gd.EndReason.erNormal, read.m_Reason);
            Assert.Equal(new[] { -2, -2, 6, -2, 0, 0, 0, 0 }, read.m_roomScoreMoney.iScore);
            // The last fields too: the read is cut at the packet's _SIZE.
            Assert.Equal(100000, read.m_roomScoreMoney.iMaxTotalMoney);
            Assert.Equal(3, read.m_byRunAwayUser);
            var hand = new List<int>();
            MessageSendInterface.Singleton.ExchangeCardToMyCard(read.HandCards[0], hand);
            Assert.Equal(Cards(305, 514), hand);
            Assert.Equal(0, read.HandCards[1].TotalCardsNum);
        }
    }
    /// <summary>
    /// A hall stand-in with a room of the four-player game and its table, a client logged in and
    /// seated there, and the game's table scene the way the client builds it: the scene objects the
    /// scripts look up, and the table object with the scripts and its scene controller.
    /// </summary>
    public sealed class Ddz4PTableFixture : IDisposable
    {
        /// <summary>
        /// The first room of the game the hall opens.
        /// </summary>
        public const ushort ServerId = 1021;

        public readonly HallAccount Account = new HallAccount("dora", "pa55word", 800457u, "Dora", 100000);
        public readonly HallAccount Other = new HallAccount("erin", "pa55word", 800458u, "Erin", 100);
        public readonly HallServer Server;
        public readonly Ddz4PTable Table = new Ddz4PTable(7);
        public readonly PlayControl Play;
        private readonly List<GameObject> mScene = new List<GameObject>();

        public Ddz4PTableFixture()
        {
            Server = new HallServer(new[] { Account, Other });
            Server.AddBuiltInGames();
            Server.Tables[Ddz4PTable.GameId] = Table;
            Server.Start();

            HallFixture.LogIn(Server, Account);

            // Seated before the table scene loads, as the hall does it.
            WPServer_EnterRoomResp entered = HallFixture.EnterQueueRoom(ServerId, Ddz4PTable.GameId);
            if (!entered.Success)
            {
                throw new InvalidOperationException("not seated: " + entered.RetInfo);
            }
            HallFixture.WaitUntil(() => HallLogic.CurrentRoom != null && HallLogic.CurrentRoom.GameID == Ddz4PTable.GameId, "the four-player room current");
            NetMsgQueue.Clear();

            SubGameInfo game = new SubGameInfo { PkgName = Contants.PKGNAME_FOURDDZ, GameId = Ddz4PTable.GameId };
            JYHallModel.Singleton.CurSelectSubGame = Singleton<SubGameFactory>.Instance.GetOrCreate(game, game, SubGameType.Buildin);
            // The game's messages reach the scene through the dispatcher the first use of the
            // handlers makes, started as the init scene starts it.
            BaseNetMsgHandler.Init();
            if (NetMsgDispatcher.Singleton == null)
            {
                // An engine reset in an earlier test ended the one made then.
                new GameObject("Messenger").AddComponent<NetMsgDispatcher>();
            }
            NetMsgDispatcher.Singleton.OnStart();
            // The table scene as the host builds it; its objects go with the fixture.
            List<GameObject> before = new List<GameObject>(UnityEngine.Object.FindObjectsOfType<GameObject>());
            Play = Host.SubGameScene.Ddz4PTable();
            mScene.AddRange(Array.FindAll(UnityEngine.Object.FindObjectsOfType<GameObject>(), go => go.transform.parent == null && !before.Contains(go)));
            EngineLoop.Tick(0.02f);
            if (PlayControl.GetInstance() != Play)
            {
                throw new InvalidOperationException("the table scene did not start");
            }
        }

        /// <summary>
        /// Runs frames until the condition holds.
        /// </summary>
        public static void TickUntil(Func<bool> condition, string what)
        {
            if (!EngineLoop.TickUntil(condition, 0.02f, 10f))
            {
                throw new TimeoutException(what + " not within 10 s");
            }
        }

        public void Dispose()
        {
            // The scene goes; the dispatcher stays, as it outlives scenes.
            foreach (GameObject go in mScene)
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
            CommModule.Disconnect();
            Server.Stop();
        }
    }

    /// <summary>
    /// A second player at the four-player table, in an application domain of his own (the client's
    /// connection and queues are one a domain): he logs in, enters the room and is ready through
    /// the client's own calls, takes the deal and leaves his seat to the table (trust).
    /// </summary>
    public sealed class OtherDdzPlayer : MarshalByRefObject
    {
        public void Enter(int port, string name, string password, ushort serverId)
        {
            HallFixture.LogIn(port, name, password);
            WPServer_EnterRoomResp entered = HallFixture.EnterQueueRoom(serverId, Ddz4PTable.GameId);
            if (!entered.Success)
            {
                throw new InvalidOperationException("not seated: " + entered.RetInfo);
            }
        }

        /// <summary>
        /// The cards the deal gives him after his ready; 0 when no deal comes.
        /// </summary>
        public int ReadyAndTrust()
        {
            CommModule.Singleton.SendIAmReady();
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (DateTime.UtcNow < end)
            {
                MsgItem item = NetMsgQueue.Count > 0 ? NetMsgQueue.Next : null;
                if (item == null)
                {
                    System.Threading.Thread.Sleep(20);
                    continue;
                }
                if (item.idMain == DDZ4PMsgs.WGS_JY_DDZ4P_MSG && item.idSub == DDZ4PMsgs.DDZ_MSG_GAMEBEGIN)
                {
                    DDZ4PMsgs._DDZ_GameBegin begin = (DDZ4PMsgs._DDZ_GameBegin)Eldeto.Common.Utils.BytesToStruct((byte[])item.msg, typeof(DDZ4PMsgs._DDZ_GameBegin), 4);
                    MessageSendInterface.Singleton.sendSetTrust(true, HallLogic.curr_station);
                    return begin.BaseCards.TotalCardsNum;
                }
            }
            return 0;
        }

        public void Leave()
        {
            CommModule.Singleton.SendRoomLeft();
            HallFixture.WaitFor<WPServer_YouLeftRoom>();
            CommModule.Disconnect();
        }
    }

    /// <summary>
    /// The client against the four-player table stand-in, through the scene controller and
    /// PlayControl as the program joins them.
    /// </summary>
    public class Ddz4PTableTests : IClassFixture<Ddz4PTableFixture>
    {
        private readonly Ddz4PTableFixture fixture;
        private readonly PlayControl play;

        public Ddz4PTableTests(Ddz4PTableFixture fixture)
        {
            this.fixture = fixture;
            play = fixture.Play;
        }

        private bool PanelShown(string name)
        {
            return play._script_panel.root.transform.Find(name).gameObject.activeSelf;
        }

        /// <summary>
        /// Readies the player and bids 3 when the bidding comes round: the player is the banker with
        /// the back cards in hand and leads after the hidden-hand choice. A round still on is first
        /// played out on trust.
        /// </summary>
        private Ddz4PGame BankerOfANewRound(out int seat, Action othersReady = null)
        {
            HallRoom room = fixture.Server.Rooms.Find(r => r.ServerId == Ddz4PTableFixture.ServerId);
            Ddz4PGame game = fixture.Table.GameOf(fixture.Server, room, fixture.Account.UserId, out seat);
            if (game.State == emGameStateDDZ.gsPlaying)
            {
                play.SendTrust(true);
                Ddz4PTableFixture.TickUntil(() => play._GAME_STATE_ == emGameStateDDZ.gsEnd, "the round before played out");
            }

            play.ClickReady();
            if (othersReady != null)
            {
                othersReady();
            }
            Ddz4PTableFixture.TickUntil(() => play.Player1.Count == Ddz4PGame.HandSize && play._script_panel.GetCallScorePanel(), "the deal and the player's turn to bid");
            play.sendCallScore(3);
            Ddz4PTableFixture.TickUntil(() => play._DZ_STATION == 1 && play._script_panel.GetPlayModelPanel(), "the bid won");
            Assert.Equal(Ddz4PGame.HandSize + Ddz4PGame.BackSize, play.Player1.Count);
            Assert.Equal(seat, game.Banker);
            play.sendSelectMode(0);
            Ddz4PTableFixture.TickUntil(() => play._GAME_STATE_ == emGameStateDDZ.gsPlaying && PanelShown("ActionPanel"), "the banker's lead");
            return game;
        }

        [Fact]
        public void TimedYesNo_ConfirmedInTime_ItsTimeLeavesTheNextDialog()
        {
            // A plain panel root, which (unlike the scene's stand-in) makes no child on a look-up.
            PanelControl panel = play._script_panel;
            GameObject panels = panel.root_panel;
            panel.root_panel = new GameObject("Panels");
            Transform root = panel.root_panel.transform;
            try
            {
                int cancels = 0;
                panel.CreateYesNoDialog("first", null, () => cancels++, 0.3f);
                root.Find("Panel_Tip/Btn_Confirm").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Ddz4PTableFixture.TickUntil(() => !root.Find("Panel_Tip"), "the first dialog closed");

                // The first dialog's time runs out while a second one, without time, is open.
                panel.CreateYesNoDialog("second", null, () => { }, 0f);
                EngineLoop.TickUntil(() => false, 0.02f, 0.6f);
                Assert.True(root.Find("Panel_Tip"));
                Assert.Equal(0, cancels);
            }
            finally
            {
                UnityEngine.Object.Destroy(panel.root_panel);
                panel.root_panel = panels;
            }
        }

        [Fact]
        public void Client_BidsAndPlaysAgainstTheTable()
        {
            int seat;
            Ddz4PGame game = BankerOfANewRound(out seat);

            // The lowest pair in hand; 33 cards over 15 points hold one.
            List<int> pair = null;
            for (int point = 0; pair == null; point++)
            {
                List<int> same = play.Player1.FindAll(c => MessageSendInterface.Singleton.ExchangeMyCardToCard(c) % 100 == point);
                if (same.Count >= 2)
                {
                    pair = same.GetRange(0, 2);
                }
            }
            Assert.True(play.OnCheckAvi(pair));

            // The cards leave the hand when the table's answer comes; the seats it plays answer in
            // turn and the lead or the next play comes back to the player.
            Ddz4PTableFixture.TickUntil(() => play.Player1.Count == Ddz4PGame.HandSize + Ddz4PGame.BackSize - 2 && PanelShown("ActionPanel"), "the table's answer");
            Assert.Equal(seat, game.Turn);
            Assert.Equal(emGameStateDDZ.gsPlaying, game.State);
            Assert.Equal(game.CardsLeft(seat), play.Player1.Count);
        }

        [Fact]
        public void GameEnd_SettlesAndShowsEachSeatsMoney()
        {
            int seat;
            int purse = fixture.Account.Money;
            long gold = HallLogic.m_selfinfo.Gold;
            Ddz4PGame game = BankerOfANewRound(out seat);

            // On trust the table plays the player's seat too, to the end of the round.
            play.SendTrust(true);
            Ddz4PTableFixture.TickUntil(() => play._GAME_STATE_ == emGameStateDDZ.gsEnd && PanelShown("SettlePanel"), "the game end");

            Assert.Equal(emGameStateDDZ.gsEnd, game.State);
            Assert.Equal(0, game.Money[0] + game.Money[1] + game.Money[2] + game.Money[3]);
            Assert.Equal(game.Money[seat], fixture.Account.Money - purse);
            Ddz4PTableFixture.TickUntil(() => HallLogic.m_selfinfo.Gold == gold + game.Money[seat], "the client's purse told the settlement");
            Transform settle = play._script_panel.root.transform.Find("SettlePanel");
            for (int s = 0; s < Ddz4PGame.Seats; s++)
            {
                // Seat s shows at the position counted round from the player's own (1): its cards
                // left in row position - 1, its money in winNum and the position.
                int position = (s - seat + Ddz4PGame.Seats) % Ddz4PGame.Seats + 1;
                Assert.Equal(game.CardsLeft(s), settle.Find("Player" + (position - 1)).childCount);
                string shown = settle.Find("winNum" + position).GetComponent<UnityEngine.UI.Text>().text;
                Assert.Equal(game.Money[s] >= 0 ? "<color=#fbab02>+" + game.Money[s] + "</color>" : "<color=#9c9c9c>" + game.Money[s] + "</color>", shown);
            }
        }

        /// <summary>
        /// A second player seated at the table: the round is dealt once both are ready, to both.
        /// The player bids 3 and both are played on trust to the end; with 100 in each purse the
        /// losing side (the player as banker, or the other player against him) pays no more than
        /// it holds.
        /// </summary>
        [Fact]
        public void TwoPlayers_BothAreDealtAndALoserPaysNoMoreThanHeHolds()
        {
            int seat;
            int dealt = 0;
            lock (fixture.Account)
            {
                fixture.Account.Money = 100;
            }
            int otherPurse = fixture.Other.Money;
            HostRuns.InOwnDomain<OtherDdzPlayer, bool>(other =>
            {
                other.Enter(fixture.Server.Port, fixture.Other.Name, fixture.Other.Password, Ddz4PTableFixture.ServerId);
                Ddz4PGame game = BankerOfANewRound(out seat, () => dealt = other.ReadyAndTrust());
                play.SendTrust(true);
                Ddz4PTableFixture.TickUntil(() => play._GAME_STATE_ == emGameStateDDZ.gsEnd && PanelShown("SettlePanel"), "the game end");
                byte table;
                byte chair;
                Assert.True(fixture.Server.Rooms.Find(r => r.ServerId == Ddz4PTableFixture.ServerId).SeatOf(fixture.Other.UserId, out table, out chair));
                int otherSeat = chair - 1;
                other.Leave();

                Assert.Equal(Ddz4PGame.HandSize, dealt);
                Assert.Equal(0, game.Money[0] + game.Money[1] + game.Money[2] + game.Money[3]);
                Assert.Equal(100 + game.Money[seat], fixture.Account.Money);
                Assert.Equal(otherPurse + game.Money[otherSeat], fixture.Other.Money);
                Assert.Contains(-100, new[] { game.Money[seat], game.Money[otherSeat] });
                return true;
            });
        }
    }
}
