// Stand-in for the three-player dou-di-zhu game server: one table's round. Deal, bidding, doubling,
// play in turn and the game end, answered in the client's own Eldeto.DDZ3P packets on main 18; the
// seats no player has readied at (and trusted seats, and seats whose player left) are played by the
// table by a simple rule; a player's chat goes to the other players at the table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.DDZ3P;

namespace GameServer
{
    public partial class Ddz3PGame
    {
        public enum Phase
        {
            Waiting,
            Calling,
            Doubling,
            Playing,
            Ended
        }

        public const int Seats = 3;
        public const int BaseScore = 1;

        private readonly HallServer mServer;
        private readonly Random mRandom;
        private readonly NetworkStream[] mPlayers = new NetworkStream[Seats];
        private readonly bool[] mReady = new bool[Seats];
        private readonly bool[] mTrusted = new bool[Seats];
        private readonly List<int>[] mHands = new List<int>[Seats];
        private List<int> mBottom = new List<int>();

        private int mTurn;
        private int mCalls;
        private int mBid;
        private int mBidder;
        private readonly byte[] mDoubles = new byte[Seats];
        private readonly bool[] mDoubled = new bool[Seats];

        private Ddz3PPlay mLast;
        private int mLastPlayer;
        private int mPasses;
        private int mBombs;
        private bool mOpened;
        private readonly int[] mPlays = new int[Seats];

        public Phase State { get; private set; }
        public int Banker { get; private set; }

        /// <summary>
        /// The seat whose call or play is due.
        /// </summary>
        public int Turn
        {
            get { return mTurn; }
        }

        /// <summary>
        /// The scores of the last game end, by seat.
        /// </summary>
        public int[] Scores { get; private set; }

        public Ddz3PGame(HallServer server, Random random)
        {
            mServer = server;
            mRandom = random;
            for (int i = 0; i < Seats; i++)
            {
                mHands[i] = new List<int>();
            }
            Banker = -1;
            State = Phase.Waiting;
        }

        public List<int> HandOf(int seat)
        {
            return new List<int>(mHands[seat]);
        }

        /// <summary>
        /// Answers a frame of the player (user id) at the seat; returns false for frames not of the game.
        /// </summary>
        public bool Handle(NetworkStream stream, int seat, uint userId, byte idMain, byte idSub, byte[] body)
        {
            if (idMain == Msg.WPMain && idSub == Msg.WPServer_Room_IamReady)
            {
                mPlayers[seat] = stream;
                mReady[seat] = true;
                if (State == Phase.Waiting || State == Phase.Ended)
                {
                    byte[] ready = new DdzUserReadyAnswer(userId).ToBytes();
                    for (int s = 0; s < Seats; s++)
                    {
                        send(s, Msg.WPMain, Msg.WPServer_HALL_UserReady, ready);
                    }
                    if (Enumerable.Range(0, Seats).All(s => mPlayers[s] == null || mReady[s]))
                    {
                        deal();
                    }
                }
                return true;
            }
            if (idMain == Msg.WPMain && idSub == Msg.WPServer_HALL_UserChat)
            {
                // A chat line or face goes to the other players at the table; the sender shows its own.
                for (int s = 0; s < Seats; s++)
                {
                    if (s != seat)
                    {
                        send(s, idMain, idSub, body);
                    }
                }
                return true;
            }
            if (idMain == Msg.WPMain && idSub == Msg.WPServer_RoomLeft)
            {
                // The player leaves the table (the hall answers): the table plays the seat from now on.
                mPlayers[seat] = null;
                mReady[seat] = false;
                runSeats();
                return false;
            }
            if (idMain != DDZ3PMsgs._DDZ3_MAIN_ID)
            {
                return false;
            }
            mPlayers[seat] = stream;
            switch (idSub)
            {
                case DDZ3PMsgs.DDZ3_SEND_MSG_CALL:
                    if (State == Phase.Calling && mTurn == seat)
                    {
                        byte score = unpack<_DDZ3_Send_Call>(body).Score;
                        if (score == 0 || (score > mBid && score <= 3))
                        {
                            call(seat, score);
                        }
                    }
                    break;
                case DDZ3PMsgs.DDZ3_SEND_MSG_ADDSCORE:
                    if (State == Phase.Doubling && seat != Banker && !mDoubled[seat])
                    {
                        addScore(seat, unpack<_DDZ3_Send_ADD>(body).Score);
                    }
                    break;
                case DDZ3PMsgs.DDZ3_MOBILE_MSG_PLAYCARD:
                    if (State == Phase.Playing && mTurn == seat)
                    {
                        _DDZ3_UserPlayCard sent = unpack<_DDZ3_UserPlayCard>(body);
                        List<int> cards = Ddz3PRules.FromBits(sent.PlayCard);
                        Ddz3PPlay play = Ddz3PRules.Classify(cards);
                        List<int> rest = new List<int>(mHands[seat]);
                        bool held = cards.All(rest.Remove);
                        if (play != null && held && cards.Count == sent.PlayCardNums && (mLast == null || play.Beats(mLast)))
                        {
                            playCards(seat, cards, play);
                        }
                        else
                        {
                            log("seat {0}: refused play of {1} cards", seat, cards.Count);
                        }
                    }
                    break;
                case DDZ3PMsgs.DDZ3_SEND_MSG_PASS:
                    if (State == Phase.Playing && mTurn == seat && mLast != null)
                    {
                        pass(seat);
                    }
                    break;
                case DDZ3PMsgs.DDZ3_SEND_MSG_TRUST:
                    // The request carries the seat alone: each one turns the seat's trust over.
                    setTrust(seat, !mTrusted[seat]);
                    break;
                case DDZ3PMsgs.DDZ3_SEND_MSG_LIANGPAI:
                    if (State == Phase.Playing && seat == Banker && mPlays[seat] == 0 && unpack<_DDZ3_Send_LiangPai>(body).liangpai == 1)
                    {
                        _DDZ3_UserCard open = new _DDZ3_UserCard();
                        open.UserCard = Ddz3PRules.ToBits(mHands[seat]);
                        open.CardNum = mHands[seat].Count;
                        broadcast(DDZ3PMsgs.DDZ3_MSG_USERCARD, open);
                        mOpened = true;
                    }
                    break;
                default:
                    return false;
            }
            runSeats();
            return true;
        }

        /// <summary>
        /// A new round: every seat starts off trust, as the client's ready shows it.
        /// </summary>
        private void deal()
        {
            List<int> deck = Ddz3PRules.Shuffled(mRandom);
            for (int s = 0; s < Seats; s++)
            {
                mHands[s] = deck.GetRange(s * Ddz3PRules.CardsInHand, Ddz3PRules.CardsInHand);
                mReady[s] = false;
                mTrusted[s] = false;
                mPlays[s] = 0;
                mDoubles[s] = 0;
                mDoubled[s] = false;
                mBids[s] = NoBid;
            }
            mBottom = deck.GetRange(Seats * Ddz3PRules.CardsInHand, deck.Count - Seats * Ddz3PRules.CardsInHand);
            // The holder of a card drawn at random calls first.
            int first = deck[mRandom.Next(Seats * Ddz3PRules.CardsInHand)];
            int firstCall = Enumerable.Range(0, Seats).First(s => mHands[s].Contains(first));
            State = Phase.Calling;
            Banker = -1;
            mServer.TableGame(true, mPlayers);
            mTurn = firstCall;
            mCalls = 0;
            mBid = 0;
            mBidder = -1;
            mBombs = 0;
            mOpened = false;
            mLast = null;
            mLastPlayer = -1;
            mPasses = 0;

            _DDZ3_Prints_ prints = new _DDZ3_Prints_();
            prints.Number = BaseScore;
            broadcast(DDZ3PMsgs.DDZ3_MSG_PRINTINF_S, prints);
            for (int s = 0; s < Seats; s++)
            {
                _DDZ3_GameBegin begin = new _DDZ3_GameBegin();
                begin.UserCard = Ddz3PRules.ToBits(mHands[s]);
                begin.FirstCall = (byte)firstCall;
                begin.FirstCard = Ddz3PRules.ToCard(first);
                begin.EScore = BaseScore;
                send(s, DDZ3PMsgs.DDZ3_MSG_GAMEBEGIN, begin);
            }
            log("dealt; seat {0} calls first", firstCall);
            runSeats();
        }

        private void setTrust(int seat, bool trusted)
        {
            mTrusted[seat] = trusted;
            _DDZ3_Trust trust = new _DDZ3_Trust();
            trust.station = (byte)seat;
            trust.isTrust = (byte)(trusted ? 1 : 0);
            broadcast(DDZ3PMsgs.DDZ3_SEND_MSG_TRUST, trust);
        }

        private void call(int seat, byte score)
        {
            mCalls++;
            mBids[seat] = score;
            if (score > 0)
            {
                mBid = score;
                mBidder = seat;
            }
            mTurn = (seat + 1) % Seats;
            _DDZ3_Call call = new _DDZ3_Call();
            call.Score = score;
            call.CallUser = (byte)seat;
            call.CallTurn = (byte)mTurn;
            broadcast(DDZ3PMsgs.DDZ3_MSG_USERCALL, call);
            if (mBid < 3 && mCalls < Seats)
            {
                return;
            }
            if (mBidder < 0)
            {
                // Nobody called: a new deal.
                deal();
                return;
            }
            Banker = mBidder;
            mHands[Banker].AddRange(mBottom);
            _DDZ3_CallEnd end = new _DDZ3_CallEnd();
            for (int i = 0; i < mBottom.Count; i++)
            {
                end.BackCard[i] = Ddz3PRules.ToCard(mBottom[i]);
            }
            end.Dz = (byte)Banker;
            end.Score = (byte)mBid;
            end.CallUser = (byte)seat;
            broadcast(DDZ3PMsgs.DDZ3_MSG_CALLEND, end);
            State = Phase.Doubling;
            mDoubled[Banker] = true;
        }

        private void addScore(int seat, byte score)
        {
            mDoubles[seat] = score;
            mDoubled[seat] = true;
            if (!mDoubled.All(d => d))
            {
                return;
            }
            _DDZ3_AddEnd end = new _DDZ3_AddEnd();
            Array.Copy(mDoubles, end.dubScore, Seats);
            broadcast(DDZ3PMsgs.DDZ3_MSG_ADDTIMEOUT, end);
            State = Phase.Playing;
            mTurn = Banker;
        }

        private void playCards(int seat, List<int> cards, Ddz3PPlay play)
        {
            foreach (int card in cards)
            {
                mHands[seat].Remove(card);
            }
            if (play.IsBomb)
            {
                mBombs++;
            }
            mPlays[seat]++;
            mLast = play;
            mLastCards = cards;
            mLastPlayer = seat;
            mPasses = 0;
            bool finished = mHands[seat].Count == 0;
            mTurn = (seat + 1) % Seats;
            _DDZ3_UserPlayCard played = new _DDZ3_UserPlayCard();
            played.PlayCard = Ddz3PRules.ToBits(cards);
            played.PlayCardNums = (byte)cards.Count;
            played.user = (byte)seat;
            played.next = (byte)mTurn;
            played.bFinish = (byte)(finished ? 1 : 0);
            broadcast(DDZ3PMsgs.DDZ3_MOBILE_MSG_PLAYCARD, played);
            if (finished)
            {
                gameEnd(seat);
            }
        }

        private void pass(int seat)
        {
            mPasses++;
            mTurn = (seat + 1) % Seats;
            if (mPasses == Seats - 1)
            {
                // Both others passed: the last player leads anew.
                mLast = null;
                mPasses = 0;
            }
            _DDZ3_Pass passed = new _DDZ3_Pass();
            passed.user = (byte)seat;
            passed.next = (byte)mTurn;
            broadcast(DDZ3PMsgs.DDZ3_MSG_USERPASS, passed);
        }

        /// <summary>
        /// The stake is the base score times the bid, doubled for each bomb, for a spring and for
        /// each farmer who doubled (on that farmer's share), tripled when the banker played with
        /// the hand shown; the farmers pay the banker or the banker pays them. Trust ends with the
        /// round.
        /// </summary>
        private void gameEnd(int winner)
        {
            int rate = BaseScore * mBid << mBombs;
            if (mOpened)
            {
                rate *= 3;
            }
            bool bankerWins = winner == Banker;
            bool spring = bankerWins
                ? Enumerable.Range(0, Seats).Where(s => s != Banker).All(s => mPlays[s] == 0)
                : mPlays[Banker] == 1;
            if (spring)
            {
                rate *= 2;
            }
            int[] scores = new int[Seats];
            for (int s = 0; s < Seats; s++)
            {
                if (s == Banker)
                {
                    continue;
                }
                int share = mDoubles[s] > 0 ? rate * 2 : rate;
                scores[s] = bankerWins ? -share : share;
                scores[Banker] -= scores[s];
            }
            Scores = scores;

            _DDZ3_GameEnd20 end = new _DDZ3_GameEnd20();
            for (int s = 0; s < Seats; s++)
            {
                for (int i = 0; i < 20; i++)
                {
                    end.UserCard[s * 20 + i] = i < mHands[s].Count ? Ddz3PRules.ToCard(mHands[s][i]) : Ddz3PRules.NoCard();
                }
                end.UserCardNums[s] = (byte)mHands[s].Count;
                end.Score[s] = scores[s];
            }
            end.Double = rate;
            State = Phase.Ended;
            broadcast(DDZ3PMsgs.DDZ3_MSG_GAMEEND20, end);
            mServer.TableGame(false, mPlayers);
            log("game end: seat {0} out, scores {1}", winner, string.Join(",", scores));
            for (int s = 0; s < Seats; s++)
            {
                if (mTrusted[s])
                {
                    setTrust(s, false);
                }
            }
        }

        /// <summary>
        /// Plays every turn that falls to a seat the table plays, until a player's turn comes.
        /// </summary>
        private void runSeats()
        {
            while (true)
            {
                if (State == Phase.Calling && byTable(mTurn))
                {
                    call(mTurn, (byte)(mBid == 0 ? 1 : 0));
                }
                else if (State == Phase.Doubling && Enumerable.Range(0, Seats).Any(s => !mDoubled[s] && byTable(s)))
                {
                    addScore(Enumerable.Range(0, Seats).First(s => !mDoubled[s] && byTable(s)), 0);
                }
                else if (State == Phase.Playing && byTable(mTurn))
                {
                    List<int> cards = Ddz3PRules.Choose(mHands[mTurn], mLast);
                    if (cards == null)
                    {
                        pass(mTurn);
                    }
                    else
                    {
                        playCards(mTurn, cards, Ddz3PRules.Classify(cards));
                    }
                }
                else
                {
                    return;
                }
            }
        }

        private bool byTable(int seat)
        {
            return mPlayers[seat] == null || mTrusted[seat];
        }

        private void broadcast(byte idSub, BasePacker msg)
        {
            for (int s = 0; s < Seats; s++)
            {
                send(s, idSub, msg);
            }
        }

        private void send(int seat, byte idSub, BasePacker msg)
        {
            send(seat, DDZ3PMsgs._DDZ3_MAIN_ID, idSub, msg.ToBytes());
        }

        private void send(int seat, byte idMain, byte idSub, byte[] body)
        {
            NetworkStream stream = mPlayers[seat];
            if (stream == null)
            {
                return;
            }
            try
            {
                mServer.Send(stream, idMain, idSub, body);
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                // The player is gone; the table plays the seat from now on.
                mPlayers[seat] = null;
            }
        }

        private static T unpack<T>(byte[] body) where T : BasePacker, new()
        {
            T msg = new T();
            msg.Unpack(body, body.Length, 0);
            return msg;
        }

        private void log(string fmt, params object[] args)
        {
            TextWriter w = mServer.Log;
            if (w != null)
            {
                w.WriteLine("[Ddz3PTable] " + fmt, args);
            }
        }
    }
}
