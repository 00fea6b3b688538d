// Stand-in for the game server's XLCH mahjong table: a player who says ready gets a table of his
// own with three seats the stand-in plays itself (each draws and discards the tile it drew). It
// deals from a shuffled wall of 108 tiles, changes three tiles of one suit between the seats
// (its seats give three of their shortest suit, the dice say where they go), sends the deal,
// turn, new-card and operation-flag messages, takes the player's play, peng, gang, hu and pass,
// plays for him while he is trusted (a trust may come before the round begins), and sends the
// game result when someone wins or the wall runs out. Messages are 001's own Msg* classes on main 18, sub 54; the table's chat (main 4,
// sub 86) comes back to the player from him.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace GameServer
{
    public partial class MahjongTable : IGameTable
    {
        /// <summary>
        /// The hall learns game ids from the server's game list; the code fixes none for XLCH, so
        /// the stand-in serves it under the hall list's own.
        /// </summary>
        public const ushort GameId = HallGame.XlchMahjongId;

        internal const int SEATS = 4;
        private const int HAND_SIZE = 13;
        private const int TURN_SECONDS = 15;
        private const int PACK_BUFF_SIZE = 0x8000;

        /// <summary>
        /// The back of a tile, sent for the hands the player may not see.
        /// </summary>
        private static readonly byte BACK = (byte)MaJiangPai.Convert(new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK));

        private readonly Dictionary<uint, MahjongGame> mGames = new Dictionary<uint, MahjongGame>();
        private readonly Random mRandom;

        public MahjongTable(int seed)
        {
            mRandom = new Random(seed);
        }

        public MahjongTable()
        {
            mRandom = new Random();
        }

        public bool Handle(HallServer server, NetworkStream stream, HallAccount account, HallRoom room, byte idMain, byte idSub, byte[] body)
        {
            Pub.TMsgIds ready;
            if (Dicts.Singleton.GetMsgIds(typeof(WPServer_Room_IamReady).FullName, out ready) && idMain == ready.idMain && idSub == ready.idSub)
            {
                byte table;
                byte chair;
                if (!room.Seat(account.UserId, out table, out chair))
                {
                    return false;
                }
                if (readyBefore(account.UserId))
                {
                    return true;
                }
                MahjongGame game = new MahjongGame(server, stream, (SitDirection)(chair - 1), mRandom);
                game.BaseScore = room.BaseScore;
                // Not on until the round begins, a moment after the readies.
                game.Over = true;
                lock (mGames)
                {
                    mGames[account.UserId] = game;
                }
                seatPlayed(server, stream, room, table, chair);
                lock (game)
                {
                    sendReady(game);
                }
                beginLater(account.UserId, game);
                return true;
            }
            if (idMain == Msg.WPMain && idSub == Msg.WPServer_RoomLeft)
            {
                leave(account.UserId);
                return false;
            }
            if (idMain == Msg.WPMain && idSub == Msg.WPServer_HALL_UserChat)
            {
                // Chat goes to everyone at the table, the player being the only one who reads it.
                WPServer_HALL_UserChat chat = new WPServer_HALL_UserChat();
                chat.Unpack(body, body.Length, 0);
                chat._srcUser = account.UserId;
                server.Send(stream, idMain, idSub, chat.ToBytes());
                return true;
            }
            if (idMain != MaJiangGameModule.MSG_MAIN_ID || idSub != MaJiangGameModule.MSG_SUB_ID)
            {
                return false;
            }
            MahjongGame current;
            lock (mGames)
            {
                if (!mGames.TryGetValue(account.UserId, out current))
                {
                    return false;
                }
            }
            MsgBase msg = unpack(body);
            if (msg != null)
            {
                lock (current)
                {
                    play(current, msg);
                }
            }
            return true;
        }

        /// <summary>
        /// A frame body from the client is PackMe's frame after its 4-byte head, unmasked: the size,
        /// the message id, then the message.
        /// </summary>
        private static MsgBase unpack(byte[] body)
        {
            if (body.Length < 8)
            {
                return null;
            }
            int offset = 4;
            uint id = MsgBase.UnPackMsgId(body, ref offset);
            MsgBase[] plays = { new MsgMjPlayCard(), new MsgMjUserPeng(), new MsgMjUserGang(), new MsgMjUserHu(), new MsgMjUserCancelGrab(), new MsgChooseCards(), new MsgTrustBtn() };
            foreach (MsgBase msg in plays)
            {
                if (msg.MsgId == id)
                {
                    return msg.UnPack(body, offset) ? msg : null;
                }
            }
            return null;
        }

        private static void send(MahjongGame game, MsgBase msg)
        {
            byte[] buff = new byte[PACK_BUFF_SIZE];
            int len = msg.PackMe(buff);
            byte[] body = new byte[len - MsgPacket.HEAD_SIZE];
            for (int i = 0; i < body.Length; i++)
            {
                body[i] = (byte)(buff[MsgPacket.HEAD_SIZE + i] ^ MsgPacket.XOR_KEY);
            }
            game.Server.Send(game.Stream, MaJiangGameModule.MSG_MAIN_ID, MaJiangGameModule.MSG_SUB_ID, body);
        }

        private static void sendState(MahjongGame game, MjGameStateType state)
        {
            MsgGameState msg = new MsgGameState();
            msg.GameState = state;
            send(game, msg);
        }

        /// <summary>
        /// Deals 13 tiles to each seat; the player is the banker and draws the 14th.
        /// </summary>
        private void start(MahjongGame game)
        {
            game.Server.TableGame(true, game.Stream);
            sendBegin(game);
            sendState(game, MjGameStateType.Begin);
            MsgBanker banker = new MsgBanker();
            banker.Banker = game.Self;
            send(game, banker);
            sendState(game, MjGameStateType.DealBaseCard);
            sendDice(game);
            for (int seat = 0; seat < SEATS; seat++)
            {
                List<byte> hand = game.Hands[seat];
                hand.AddRange(game.Wall.GetRange(0, HAND_SIZE));
                game.Wall.RemoveRange(0, HAND_SIZE);
                hand.Sort();
                MsgMjDealCards deal = new MsgMjDealCards();
                deal.Turn = (SitDirection)seat;
                deal.MyCards = new MjUICardList(seat == (int)game.Self ? hand.ToArray() : backs(hand.Count));
                send(game, deal);
            }
            sendWallNum(game);
            selfDraw(game, true);
        }

        private static byte[] backs(int count)
        {
            byte[] list = new byte[count];
            for (int i = 0; i < count; i++)
            {
                list[i] = BACK;
            }
            return list;
        }

        private void play(MahjongGame game, MsgBase msg)
        {
            if (game.Over && !(msg is MsgTrustBtn))
            {
                return;
            }
            List<byte> hand = game.Hands[(int)game.Self];
            if (msg is MsgTrustBtn)
            {
                MsgTrustBtn trust = new MsgTrustBtn();
                trust.Seat = game.Self;
                trust.IsTrust = ((MsgTrustBtn)msg).IsTrust;
                send(game, trust);
                game.Trust = trust.IsTrust;
                if (game.Trust && !game.Over)
                {
                    autoPlay(game);
                }
            }
            else if (game.Chosen != null)
            {
                MsgChooseCards choice = msg as MsgChooseCards;
                if (choice != null && game.Chosen[(int)game.Self] == null && canGive(hand, choice.ChooseCards))
                {
                    choose(game, game.Self, Array.ConvertAll(choice.ChooseCards, c => (byte)c));
                }
            }
            else if (msg is MsgMjPlayCard)
            {
                byte card = (byte)((MsgMjPlayCard)msg).Card;
                if (game.Offered != 0 || game.Turn != game.Self || !hand.Remove(card))
                {
                    return;
                }
                discard(game, game.Self, card);
            }
            else if (msg is MsgMjUserPeng)
            {
                if (game.Offered == 0 || count(hand, game.Offered) < 2)
                {
                    return;
                }
                hand.Remove(game.Offered);
                hand.Remove(game.Offered);
                game.Pengs.Add(game.Offered);
                grab(game, MjBaseDef.MJ_GRABTYPE_PENG);
                game.Turn = game.Self;
                sendTurn(game, game.Self);
                sendPlayWaits(game);
            }
            else if (msg is MsgMjUserGang)
            {
                gang(game, (byte)((MsgMjUserGang)msg).OperCard);
            }
            else if (msg is MsgMjUserHu)
            {
                if (game.Offered != 0 ? wins(hand, game.Offered) : (game.Turn == game.Self && wins(hand, 0)))
                {
                    finish(game, game.Self);
                }
            }
            else if (msg is MsgMjUserCancelGrab && game.Offered != 0)
            {
                SitDirection from = game.OfferedFrom;
                game.Offered = 0;
                playOn(game, next(from));
            }
        }

        /// <summary>
        /// A gang on the offered discard, of four tiles in hand, or of a peng and the fourth tile;
        /// the player then draws again.
        /// </summary>
        private void gang(MahjongGame game, byte card)
        {
            List<byte> hand = game.Hands[(int)game.Self];
            MjBaseDef type;
            if (game.Offered != 0)
            {
                if (card != game.Offered || count(hand, card) < 3)
                {
                    return;
                }
                type = MjBaseDef.MJ_MAX_USER;
                hand.RemoveAll(c => c == card);
            }
            else if (game.Turn == game.Self && count(hand, card) == 4)
            {
                type = MjBaseDef.MJ_GRABTYPE_GANG_AN;
                hand.RemoveAll(c => c == card);
            }
            else if (game.Turn == game.Self && game.Pengs.Contains(card) && hand.Remove(card))
            {
                type = MjBaseDef.MJ_GRABTYPE_GANG_MX;
                game.Pengs.Remove(card);
            }
            else
            {
                return;
            }
            if (type != MjBaseDef.MJ_MAX_USER)
            {
                game.Offered = card;
                game.OfferedFrom = game.Self;
            }
            grab(game, type);
            selfDraw(game, false);
        }

        /// <summary>
        /// Tells the claim on the offered tile and clears the offer.
        /// </summary>
        private static void grab(MahjongGame game, MjBaseDef type)
        {
            MsgMjPlayGrab grab = new MsgMjPlayGrab();
            grab.DestTurn = game.OfferedFrom;
            grab.OperTurn = game.Self;
            grab.OperCard = (MjUICardType)game.Offered;
            grab.OperID = type;
            send(game, grab);
            keepPile(game, type);
            game.Offered = 0;
        }

        private static void sendTurn(MahjongGame game, SitDirection seat)
        {
            MsgGameSetTurn turn = new MsgGameSetTurn();
            turn.NewTurn = seat;
            turn.Timeout = TURN_SECONDS;
            send(game, turn);
        }

        private void discard(MahjongGame game, SitDirection seat, byte card)
        {
            MsgMjPlayCard played = new MsgMjPlayCard();
            played.Turn = seat;
            played.Card = (MjUICardType)card;
            send(game, played);
            game.Rivers[(int)seat].Add(card);
            if (seat == game.Self)
            {
                sendHand(game);
                playOn(game, next(seat));
            }
        }

        /// <summary>
        /// The stand-in's seats draw and discard the drawn tile in turn, until a discard gives the
        /// player a claim, the turn comes back to the player, or the wall runs out.
        /// </summary>
        private void playOn(MahjongGame game, SitDirection seat)
        {
            while (seat != game.Self)
            {
                if (game.Wall.Count == 0)
                {
                    finish(game, null);
                    return;
                }
                byte card = game.Wall[0];
                game.Wall.RemoveAt(0);
                game.Turn = seat;
                MsgMjNewCard drawn = new MsgMjNewCard();
                drawn.Turn = seat;
                drawn.Card = MjUICardType.NULL;
                send(game, drawn);
                sendWallNum(game);
                sendTurn(game, seat);
                discard(game, seat, card);
                if (offer(game, seat, card))
                {
                    if (game.Trust)
                    {
                        autoPlay(game);
                    }
                    return;
                }
                seat = next(seat);
            }
            selfDraw(game, false);
        }

        /// <summary>
        /// Sends the operation flag when the player can peng, gang or win on another seat's discard.
        /// </summary>
        private static bool offer(MahjongGame game, SitDirection from, byte card)
        {
            List<byte> hand = game.Hands[(int)game.Self];
            MsgMjOperFlag flag = new MsgMjOperFlag();
            MsgMjOperFlag.MJCardGrabType can = MsgMjOperFlag.MJCardGrabType.None;
            int same = count(hand, card);
            if (same >= 2)
            {
                can |= MsgMjOperFlag.MJCardGrabType.Peng;
            }
            if (same == 3)
            {
                can |= MsgMjOperFlag.MJCardGrabType.Gang;
                flag.OperCards[MjBaseDef.MJ_MAX_USER] = new MjUICardList(new[] { card });
            }
            if (wins(hand, card))
            {
                can |= MsgMjOperFlag.MJCardGrabType.Hu;
            }
            if (can == MsgMjOperFlag.MJCardGrabType.None)
            {
                return false;
            }
            flag.Flag = can;
            flag.PlayedCard = (MjUICardType)card;
            send(game, flag);
            game.Offered = card;
            game.OfferedFrom = from;
            return true;
        }

        /// <summary>
        /// The player draws; the operation flag follows when the hand can win or gang. After the
        /// first draw of the game the seats change three tiles.
        /// </summary>
        private void selfDraw(MahjongGame game, bool first)
        {
            if (game.Wall.Count == 0)
            {
                finish(game, null);
                return;
            }
            List<byte> hand = game.Hands[(int)game.Self];
            byte card = game.Wall[0];
            game.Wall.RemoveAt(0);
            game.Turn = game.Self;
            MsgMjNewCard drawn = new MsgMjNewCard();
            drawn.Turn = game.Self;
            drawn.Card = (MjUICardType)card;
            send(game, drawn);
            sendWallNum(game);
            hand.Add(card);
            if (first)
            {
                beginChange(game);
                return;
            }
            selfTurn(game);
        }

        private void selfTurn(MahjongGame game)
        {
            List<byte> hand = game.Hands[(int)game.Self];
            sendTurn(game, game.Self);
            sendPlayWaits(game);

            MsgMjOperFlag flag = new MsgMjOperFlag();
            List<byte> an = new List<byte>();
            List<byte> mx = new List<byte>();
            foreach (byte c in new HashSet<byte>(hand))
            {
                if (count(hand, c) == 4)
                {
                    an.Add(c);
                }
                if (game.Pengs.Contains(c))
                {
                    mx.Add(c);
                }
            }
            if (an.Count > 0)
            {
                flag.OperCards[MjBaseDef.MJ_GRABTYPE_GANG_AN] = new MjUICardList(an.ToArray());
            }
            if (mx.Count > 0)
            {
                flag.OperCards[MjBaseDef.MJ_GRABTYPE_GANG_MX] = new MjUICardList(mx.ToArray());
            }
            if (flag.OperCards.Count > 0)
            {
                flag.Flag |= MsgMjOperFlag.MJCardGrabType.Gang;
            }
            if (wins(hand, 0))
            {
                flag.Flag |= MsgMjOperFlag.MJCardGrabType.Hu;
            }
            if (flag.Flag != MsgMjOperFlag.MJCardGrabType.None)
            {
                send(game, flag);
            }
            if (game.Trust)
            {
                autoPlay(game);
            }
        }

        /// <summary>
        /// Change three: each hand gives three tiles of one suit. The table's own seats give theirs
        /// at once; the player is asked to pick his.
        /// </summary>
        private void beginChange(MahjongGame game)
        {
            sendState(game, MjGameStateType.Change3Cards);
            send(game, new MsgCheckHandCards());
            game.Chosen = new byte[SEATS][];
            for (int seat = 0; seat < SEATS; seat++)
            {
                if (seat != (int)game.Self)
                {
                    choose(game, (SitDirection)seat, shortestSuit(game.Hands[seat]));
                }
            }
            if (game.Trust)
            {
                autoPlay(game);
            }
        }

        /// <summary>
        /// The three lowest tiles of the hand's shortest suit that has three.
        /// </summary>
        private static byte[] shortestSuit(List<byte> hand)
        {
            List<byte> best = null;
            foreach (MaJiangPaiTypes type in new[] { MaJiangPaiTypes.Wan, MaJiangPaiTypes.Tiao, MaJiangPaiTypes.Tong })
            {
                List<byte> suit = hand.FindAll(c => MaJiangPai.Convert((MjUICardType)c).MjType == type);
                if (suit.Count >= 3 && (best == null || suit.Count < best.Count))
                {
                    best = suit;
                }
            }
            best.Sort();
            return best.GetRange(0, 3).ToArray();
        }

        /// <summary>
        /// Whether the hand holds the three tiles, all of one suit.
        /// </summary>
        private static bool canGive(List<byte> hand, MjUICardType[] cards)
        {
            if (cards == null || cards.Length != 3)
            {
                return false;
            }
            List<byte> left = new List<byte>(hand);
            foreach (MjUICardType c in cards)
            {
                if (MaJiangPai.Convert(c).MjType != MaJiangPai.Convert(cards[0]).MjType || !left.Remove((byte)c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Takes a seat's three tiles out of its hand and tells the player (another seat's face
        /// down); when all four have given theirs, they change hands.
        /// </summary>
        private void choose(MahjongGame game, SitDirection seat, byte[] cards)
        {
            foreach (byte c in cards)
            {
                game.Hands[(int)seat].Remove(c);
            }
            game.Chosen[(int)seat] = cards;
            MsgChooseCards chosen = new MsgChooseCards();
            chosen.Idx = seat;
            chosen.ChooseCards = toCards(seat == game.Self ? cards : backs(cards.Length));
            send(game, chosen);
            if (Array.IndexOf(game.Chosen, null) < 0)
            {
                exchange(game);
            }
        }

        /// <summary>
        /// The dice say where the tiles go: on an odd sum across the table, on 2, 6 or 10 each
        /// seat takes the next seat's, else the seat's before. The player is shown his three, and
        /// play begins.
        /// </summary>
        private void exchange(MahjongGame game)
        {
            MsgDiceChangeCard dice = new MsgDiceChangeCard();
            lock (mRandom)
            {
                dice.Dice1 = (byte)mRandom.Next(1, 7);
                dice.Dice2 = (byte)mRandom.Next(1, 7);
            }
            send(game, dice);
            int sum = dice.Dice1 + dice.Dice2;
            int from = sum % 2 != 0 ? 2 : (sum % 4 == 2 ? 1 : SEATS - 1);
            for (int seat = 0; seat < SEATS; seat++)
            {
                // Ahead of the hand, so the player's drawn tile stays last.
                game.Hands[seat].InsertRange(0, game.Chosen[(seat + from) % SEATS]);
            }
            MsgShowChangeCard shown = new MsgShowChangeCard();
            shown.ChangedCards = toCards(game.Chosen[((int)game.Self + from) % SEATS]);
            send(game, shown);
            game.Chosen = null;
            sendState(game, MjGameStateType.PlayCard);
            selfTurn(game);
        }

        private static MjUICardType[] toCards(byte[] cards)
        {
            return Array.ConvertAll(cards, c => (MjUICardType)c);
        }

        /// <summary>
        /// Plays for a trusted player: his change-three from the shortest suit, a win whenever the
        /// hand wins, else a pass on a discard, or the last tile drawn on his turn.
        /// </summary>
        private void autoPlay(MahjongGame game)
        {
            List<byte> hand = game.Hands[(int)game.Self];
            if (game.Chosen != null)
            {
                if (game.Chosen[(int)game.Self] == null)
                {
                    choose(game, game.Self, shortestSuit(hand));
                }
            }
            else if (game.Offered != 0)
            {
                play(game, wins(hand, game.Offered) ? (MsgBase)new MsgMjUserHu() : new MsgMjUserCancelGrab());
            }
            else if (game.Turn == game.Self && wins(hand, 0))
            {
                play(game, new MsgMjUserHu());
            }
            else if (game.Turn == game.Self)
            {
                MsgMjPlayCard card = new MsgMjPlayCard();
                card.Card = (MjUICardType)hand[hand.Count - 1];
                play(game, card);
            }
        }

        /// <summary>
        /// Ends the game: a winner on a discard takes the base score from the discarder, a self-drawn
        /// win the base score from each other seat; when the wall runs out nobody scores. Every hand
        /// is shown.
        /// </summary>
        private static void finish(MahjongGame game, SitDirection? winner)
        {
            game.Over = true;
            MjBaseResult[] results = new MjBaseResult[SEATS];
            for (int seat = 0; seat < SEATS; seat++)
            {
                results[seat] = new MjBaseResult();
            }
            if (winner.HasValue)
            {
                bool selfDrawn = game.Offered == 0;
                MjBaseResult win = results[(int)winner.Value];
                win.HuType = HuTypes.BASE;
                win.HuCard = (MjUICardType)(selfDrawn ? game.Hands[(int)winner.Value][game.Hands[(int)winner.Value].Count - 1] : game.Offered);
                win.FangPao = selfDrawn ? -1 : (int)game.OfferedFrom;
                for (int seat = 0; seat < SEATS; seat++)
                {
                    if (seat != (int)winner.Value && (selfDrawn || seat == (int)game.OfferedFrom))
                    {
                        results[seat].Score = -(int)game.BaseScore;
                        win.Score += (int)game.BaseScore;
                    }
                }
            }
            MjUICardList[] hands = new MjUICardList[SEATS];
            for (int seat = 0; seat < SEATS; seat++)
            {
                results[seat].ExtendDefine.TotalScore = results[seat].Score;
                hands[seat] = new MjUICardList(game.Hands[seat].ToArray());
            }
            showHu(game, winner, results);
            MsgMjGameResult result = new MsgMjGameResult();
            result.HuRstList = results;
            result.CardHand = hands;
            send(game, result);
            game.Server.TableGame(false, game.Stream);
        }

        private static SitDirection next(SitDirection seat)
        {
            return (SitDirection)(((int)seat + 1) % SEATS);
        }

        private static int count(List<byte> hand, byte card)
        {
            return hand.FindAll(c => c == card).Count;
        }

        /// <summary>
        /// Whether the hand (with the extra tile, when not 0) is four sets and a pair.
        /// </summary>
        private static bool wins(List<byte> hand, byte extra)
        {
            int[] counts = new int[3 * 9];
            foreach (byte c in hand)
            {
                counts[index(c)]++;
            }
            if (extra != 0)
            {
                counts[index(extra)]++;
            }
            int total = hand.Count + (extra != 0 ? 1 : 0);
            if (total % 3 != 2)
            {
                return false;
            }
            for (int i = 0; i < counts.Length; i++)
            {
                if (counts[i] >= 2)
                {
                    counts[i] -= 2;
                    bool sets = allSets(counts, 0);
                    counts[i] += 2;
                    if (sets)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool allSets(int[] counts, int from)
        {
            int i = from;
            while (i < counts.Length && counts[i] == 0)
            {
                i++;
            }
            if (i == counts.Length)
            {
                return true;
            }
            if (counts[i] >= 3)
            {
                counts[i] -= 3;
                bool ok = allSets(counts, i);
                counts[i] += 3;
                if (ok)
                {
                    return true;
                }
            }
            if (i % 9 <= 6 && counts[i + 1] > 0 && counts[i + 2] > 0)
            {
                counts[i]--;
                counts[i + 1]--;
                counts[i + 2]--;
                bool ok = allSets(counts, i);
                counts[i]++;
                counts[i + 1]++;
                counts[i + 2]++;
                return ok;
            }
            return false;
        }

        private static int index(byte card)
        {
            MaJiangPai pai = MaJiangPai.Convert((MjUICardType)card);
            return (int)pai.MjType * 9 + (int)pai.MjValue - 1;
        }
    }
}
