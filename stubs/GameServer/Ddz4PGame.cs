// Stand-in for the game server's four-player dou-di-zhu table: one table's round, from the deal
// through the bidding, the doubling, the banker's choice of play mode and the play in turn to the
// game end with scores. Seats nobody plays from a client (or whose player is on trust) are played by
// the table: they bid 1 if nobody has bid (so a round with such a seat is not dealt again) and
// pass otherwise, do not double, never open their hand, and pass or play the smallest
// set that beats. A player's chat goes to the other players at the table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using Eldeto.DDZ4P;
using Eldeto.gd;

namespace GameServer
{
    public partial class Ddz4PGame
    {
        public const int Seats = 4;
        public const int HandSize = 25;
        public const int BackSize = 8;
        public const int Slots = DDZ4PMsgs.dMaxCardVariety * 4;
        public const int BaseMoney = 100;
        public const int TopCall = 3;
        public const byte BombsAllowed = 8;

        private readonly HallServer mServer;
        private readonly Random mRandom;

        private readonly NetworkStream[] mStreams = new NetworkStream[Seats];
        private readonly HallAccount[] mAccounts = new HallAccount[Seats];
        private readonly bool[] mReady = new bool[Seats];
        private readonly bool[] mTrust = new bool[Seats];

        private readonly byte[][] mHands = new byte[Seats][];
        private byte[] mBack = new byte[Slots];
        private readonly byte[] mBombsLeft = new byte[Seats];
        private readonly byte[] mDoubled = new byte[Seats];
        private readonly bool[] mDoubleSaid = new bool[Seats];
        private readonly int[] mPlays = new int[Seats];

        public emGameStateDDZ State = emGameStateDDZ.gsNull;
        public int Turn;
        public int Banker = -1;
        public int CallScore;
        private int mCallsMade;
        private bool mOpenPlay;
        private int mBombsPlayed;
        private Ddz4PPlay mLastPlay;
        private int mLastPlayer;
        private int mPasses;

        /// <summary>
        /// The last round's scores and money by seat, once it has ended.
        /// </summary>
        public readonly int[] Scores = new int[Seats];
        public readonly int[] Money = new int[Seats];

        public Ddz4PGame(HallServer server, Random random)
        {
            mServer = server;
            mRandom = random;
            for (int i = 0; i < Seats; i++)
            {
                mHands[i] = new byte[Slots];
            }
        }

        public int CardsLeft(int seat)
        {
            int n = 0;
            foreach (byte c in mHands[seat])
            {
                n += c;
            }
            return n;
        }

        private bool playedByTable(int seat)
        {
            return mStreams[seat] == null || mTrust[seat];
        }

        /// <summary>
        /// A client's player is ready at the seat (the players are told between rounds); the round is
        /// dealt when every player seated at the table is.
        /// </summary>
        public void Ready(int seat, NetworkStream stream, HallAccount account, bool[] seated)
        {
            mStreams[seat] = stream;
            mAccounts[seat] = account;
            mReady[seat] = true;
            if (State != emGameStateDDZ.gsNull && State != emGameStateDDZ.gsEnd)
            {
                return;
            }
            byte[] ready = new DdzUserReadyAnswer(account.UserId).ToBytes();
            for (int s = 0; s < Seats; s++)
            {
                send(s, Eldeto.Common.Msg.WPMain, Eldeto.Common.Msg.WPServer_HALL_UserReady, ready);
            }
            for (int i = 0; i < Seats; i++)
            {
                if ((mStreams[i] != null || seated[i]) && !mReady[i])
                {
                    return;
                }
            }
            deal();
            advance();
        }

        private void deal()
        {
            // Two packs: each of the 52 cards twice, and two of each joker.
            List<int> deck = new List<int>();
            for (int slot = 0; slot < 13 * 4; slot++)
            {
                deck.Add(slot);
                deck.Add(slot);
            }
            for (int i = 0; i < 2; i++)
            {
                deck.Add(Ddz4PPlay.SmallJoker * 4);
                deck.Add(Ddz4PPlay.BigJoker * 4);
            }
            // The tables of a server share one Random.
            lock (mRandom)
            {
                for (int i = deck.Count - 1; i > 0; i--)
                {
                    int j = mRandom.Next(i + 1);
                    int t = deck[i];
                    deck[i] = deck[j];
                    deck[j] = t;
                }
                Turn = mRandom.Next(Seats);
            }
            mBack = new byte[Slots];
            for (int seat = 0; seat < Seats; seat++)
            {
                mHands[seat] = new byte[Slots];
                mBombsLeft[seat] = BombsAllowed;
                mDoubled[seat] = 0;
                mDoubleSaid[seat] = false;
                mPlays[seat] = 0;
                mTrust[seat] = false;
                mBids[seat] = NoBid;
            }
            for (int i = 0; i < deck.Count; i++)
            {
                if (i < Seats * HandSize)
                {
                    mHands[i % Seats][deck[i]]++;
                }
                else
                {
                    mBack[deck[i]]++;
                }
            }
            for (int seat = 0; seat < Seats; seat++)
            {
                mReady[seat] = false;
            }
            Banker = -1;
            CallScore = 0;
            mCallsMade = 0;
            mOpenPlay = false;
            mBombsPlayed = 0;
            mLastPlay = null;
            mPasses = 0;
            State = emGameStateDDZ.gsCall;
            mServer.TableGame(true, mStreams);

            DDZ4PMsgs._DDZ_ConstBase baseScore = new DDZ4PMsgs._DDZ_ConstBase();
            baseScore.nBaseScore = BaseMoney;
            broadcast(DDZ4PMsgs.DDZ_MSG_CONSTBASE, baseScore);
            for (int seat = 0; seat < Seats; seat++)
            {
                DDZ4PMsgs._DDZ_GameBegin begin = new DDZ4PMsgs._DDZ_GameBegin();
                begin.BaseCards = pile(mHands[seat]);
                begin.FirstCall = (byte)Turn;
                begin.FirstCard = card(firstSlot(mHands[Turn]));
                send(seat, DDZ4PMsgs.DDZ_MSG_GAMEBEGIN, begin);
            }
        }

        /// <summary>
        /// A bid of 0 (pass) to 3 from the seat whose turn it is; a bid not above the highest is
        /// refused.
        /// </summary>
        public bool Call(int seat, int score)
        {
            if (State != emGameStateDDZ.gsCall || seat != Turn || score < 0 || score > TopCall || (score > 0 && score <= CallScore))
            {
                return false;
            }
            call(seat, score);
            advance();
            return true;
        }

        private void call(int seat, int score)
        {
            if (score > 0)
            {
                CallScore = score;
                Banker = seat;
            }
            mBids[seat] = (byte)score;
            mCallsMade++;
            Turn = (seat + 1) % Seats;
            bool over = CallScore == TopCall || mCallsMade == Seats;

            DDZ4PMsgs._DDZ_Call msg = new DDZ4PMsgs._DDZ_Call();
            msg.Score = (byte)score;
            msg.byUser = (byte)seat;
            msg.byDZ = (byte)(Banker < 0 ? 0 : Banker);
            msg.byNewCardTurn = (byte)(over && Banker >= 0 ? Banker : Turn);
            msg.newGameState = over && Banker >= 0 ? emGameStateDDZ.gsDouble : emGameStateDDZ.gsCall;
            broadcast(DDZ4PMsgs.DDZ_MSG_CALL, msg);
            if (!over)
            {
                return;
            }
            if (Banker < 0)
            {
                // Nobody bid: the round is dealt again.
                deal();
                return;
            }

            for (int slot = 0; slot < Slots; slot++)
            {
                mHands[Banker][slot] += mBack[slot];
            }
            DDZ4PMsgs._DDZ_CallEnd end = new DDZ4PMsgs._DDZ_CallEnd();
            int i = 0;
            for (int slot = 0; slot < Slots; slot++)
            {
                for (int k = 0; k < mBack[slot]; k++)
                {
                    end.BackCard[i++] = card(slot);
                }
            }
            for (int s = 0; s < Seats; s++)
            {
                end.CanUseBomb[s] = mBombsLeft[s];
            }
            end.byNewCardTurn = (byte)Banker;
            end.newGameState = emGameStateDDZ.gsDouble;
            broadcast(DDZ4PMsgs.DDZ_MSG_CALLEND, end);
            State = emGameStateDDZ.gsDouble;
            Turn = (Banker + 1) % Seats;
        }

        /// <summary>
        /// Each seat but the banker's doubles its stake or not, once; when all three have said, the
        /// banker chooses the play mode.
        /// </summary>
        public bool Double(int seat, bool doubled)
        {
            if (State != emGameStateDDZ.gsDouble || seat == Banker || mDoubleSaid[seat])
            {
                return false;
            }
            sayDouble(seat, doubled);
            advance();
            return true;
        }

        private void sayDouble(int seat, bool doubled)
        {
            mDoubleSaid[seat] = true;
            mDoubled[seat] = (byte)(doubled ? 1 : 0);
            DDZ4PMsgs._DDZ_Double msg = new DDZ4PMsgs._DDZ_Double();
            msg.station = (byte)seat;
            msg.bDouble = mDoubled[seat];
            broadcast(DDZ4PMsgs.DDZ_MSG_DOUBLE, msg);
            for (int s = 0; s < Seats; s++)
            {
                if (s != Banker && !mDoubleSaid[s])
                {
                    return;
                }
            }
            DDZ4PMsgs._DDZ_DoubleEnd end = new DDZ4PMsgs._DDZ_DoubleEnd();
            Array.Copy(mDoubled, end.bDoule, Seats);
            end.newGameState = emGameStateDDZ.gsSelPlayMode;
            broadcast(DDZ4PMsgs.DDZ_MSG_DOUBLEEND, end);
            State = emGameStateDDZ.gsSelPlayMode;
            Turn = Banker;
        }

        /// <summary>
        /// The banker plays with the hand shown (MODEValue.mvOpenPlay) or hidden; the banker leads.
        /// </summary>
        public bool SelectMode(int seat, DDZ4PMsgs._DDZ_SelMode req)
        {
            if (State != emGameStateDDZ.gsSelPlayMode || seat != Banker)
            {
                return false;
            }
            selectMode(req.Mode == MODEName.mnPlay && req.Value == MODEValue.mvOpenPlay);
            advance();
            return true;
        }

        private void selectMode(bool open)
        {
            mOpenPlay = open;
            DDZ4PMsgs._DDZ_SelMode msg = new DDZ4PMsgs._DDZ_SelMode();
            msg.Mode = MODEName.mnPlay;
            msg.Value = (MODEValue)(open ? (int)MODEValue.mvOpenPlay : 0);
            msg.Cp = CARDPoint.cpInvalid;
            if (open)
            {
                msg.OpenCards = pile(mHands[Banker]);
            }
            msg.byNewCardTurn = (byte)Banker;
            msg.newGameState = emGameStateDDZ.gsPlaying;
            broadcast(DDZ4PMsgs.DDZ_MSG_SELMODE, msg);
            State = emGameStateDDZ.gsPlaying;
            Turn = Banker;
            mLastPlay = null;
            mPasses = 0;
        }

        /// <summary>
        /// Cards from the seat whose turn it is: refused unless the seat holds them, they make a
        /// shape, beat the play on the table and (for a bomb) the seat has a bomb left.
        /// </summary>
        public bool Play(int seat, byte[] cards)
        {
            if (State != emGameStateDDZ.gsPlaying || seat != Turn || cards == null || cards.Length < Slots)
            {
                return false;
            }
            for (int slot = 0; slot < Slots; slot++)
            {
                if (cards[slot] > mHands[seat][slot])
                {
                    return false;
                }
            }
            Ddz4PPlay play = Ddz4PPlay.Of(pointCounts(cards));
            if (!play.Beats(mLastPlay) || (play.IsBomb && mBombsLeft[seat] == 0))
            {
                return false;
            }
            playSet(seat, cards, play);
            advance();
            return true;
        }

        private void playSet(int seat, byte[] cards, Ddz4PPlay play)
        {
            byte[] set = new byte[Slots];
            for (int slot = 0; slot < Slots; slot++)
            {
                set[slot] = cards[slot];
                mHands[seat][slot] -= cards[slot];
            }
            if (play.IsBomb)
            {
                mBombsLeft[seat]--;
                mBombsPlayed++;
            }
            mPlays[seat]++;
            mLastPlay = play;
            mLastSet = set;
            mLastPlayer = seat;
            mPasses = 0;
            bool won = CardsLeft(seat) == 0;
            Turn = won ? seat : (seat + 1) % Seats;

            DDZ4PMsgs._DDZ_PlayCard msg = new DDZ4PMsgs._DDZ_PlayCard();
            msg.PlayedCards = pile(set);
            msg.PlayedCards.Ct = play.Type;
            msg.PlayedCards.KeyIndex.PointIdx = (CARDPoint)play.Key;
            msg.byUser = (byte)seat;
            msg.byNewCardTurn = (byte)Turn;
            msg.newGameState = won ? emGameStateDDZ.gsEnd : emGameStateDDZ.gsPlaying;
            broadcast(DDZ4PMsgs.DDZ_MSG_PLAYCARD, msg);
            if (won)
            {
                end(seat);
            }
        }

        /// <summary>
        /// A pass from the seat whose turn it is; refused when the seat leads.
        /// </summary>
        public bool Pass(int seat)
        {
            if (State != emGameStateDDZ.gsPlaying || seat != Turn || mLastPlay == null)
            {
                return false;
            }
            pass(seat);
            advance();
            return true;
        }

        private void pass(int seat)
        {
            mPasses++;
            Turn = (seat + 1) % Seats;
            if (mPasses == Seats - 1)
            {
                // Everyone else passed: the last player leads anew.
                mLastPlay = null;
                mPasses = 0;
                Turn = mLastPlayer;
            }
            DDZ4PMsgs._DDZ_Pass msg = new DDZ4PMsgs._DDZ_Pass();
            msg.byUser = (byte)seat;
            msg.byNewCardTurn = (byte)Turn;
            broadcast(DDZ4PMsgs.DDZ_MSG_PASS, msg);
        }

        /// <summary>
        /// Trust on: the table plays the seat; off: its player does again.
        /// </summary>
        public void SetTrust(int seat, bool trust)
        {
            mTrust[seat] = trust;
            DDZ4PMsgs._DDZ_SetTrust msg = new DDZ4PMsgs._DDZ_SetTrust();
            msg.m_IsTrust = (byte)(trust ? 1 : 0);
            msg.m_byUser = (byte)seat;
            broadcast(DDZ4PMsgs.DDZ_MSG_SETTRUST, msg);
            advance();
        }

        /// <summary>
        /// The seats the table plays act until a client's player is to act or the round is over.
        /// </summary>
        private void advance()
        {
            while (Array.Exists(mStreams, s => s != null))
            {
                if (State == emGameStateDDZ.gsDouble)
                {
                    // The doubling is said by all three at once: the table's seats say theirs now.
                    for (int s = 0; s < Seats && State == emGameStateDDZ.gsDouble; s++)
                    {
                        if (s != Banker && !mDoubleSaid[s] && playedByTable(s))
                        {
                            sayDouble(s, false);
                        }
                    }
                    if (State == emGameStateDDZ.gsDouble)
                    {
                        return;
                    }
                    continue;
                }
                if (!playedByTable(Turn))
                {
                    return;
                }
                if (State == emGameStateDDZ.gsCall)
                {
                    call(Turn, CallScore == 0 ? 1 : 0);
                }
                else if (State == emGameStateDDZ.gsSelPlayMode)
                {
                    selectMode(false);
                }
                else if (State == emGameStateDDZ.gsPlaying)
                {
                    int[] set = Ddz4PPlay.SmallestBeating(pointCounts(mHands[Turn]), mLastPlay);
                    if (set != null && Ddz4PPlay.Of(set).IsBomb && mBombsLeft[Turn] == 0)
                    {
                        set = null;
                    }
                    if (set == null)
                    {
                        pass(Turn);
                    }
                    else
                    {
                        playSet(Turn, slotsOf(mHands[Turn], set), Ddz4PPlay.Of(set));
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The banker's side against the other three: each of the three wins or loses the unit
        /// (base money times the bid, doubled for each bomb, an open hand and a spring), twice it
        /// when that seat doubled; the banker wins or loses what the three do together.
        /// </summary>
        private void end(int winner)
        {
            State = emGameStateDDZ.gsEnd;
            int unit = CallScore << mBombsPlayed;
            if (mOpenPlay)
            {
                unit *= 2;
            }
            int othersPlays = 0;
            for (int s = 0; s < Seats; s++)
            {
                if (s != Banker)
                {
                    othersPlays += mPlays[s];
                }
            }
            if (mPlays[Banker] == 1 || othersPlays == 0)
            {
                unit *= 2;
            }
            int sign = winner == Banker ? 1 : -1;

            DDZ4PMsgs._DDZ_GameEnd20 msg = new DDZ4PMsgs._DDZ_GameEnd20();
            msg.m_Reason = EndReason.erNormal;
            msg.m_roomScoreMoney.UserNum = Seats;
            Scores[Banker] = 0;
            for (int s = 0; s < Seats; s++)
            {
                if (s != Banker)
                {
                    Scores[s] = -sign * (unit << mDoubled[s]);
                    Scores[Banker] -= Scores[s];
                }
            }
            for (int s = 0; s < Seats; s++)
            {
                Money[s] = Scores[s] * BaseMoney;
            }
            limitLosses();
            for (int s = 0; s < Seats; s++)
            {
                msg.HandCards[s] = pile(mHands[s]);
                msg.m_roomScoreMoney.roomStations[s] = (byte)(s + 1);
                msg.m_roomScoreMoney.iScore[s] = Scores[s];
                msg.m_roomScoreMoney.iMoney[s] = Money[s];
                if (mAccounts[s] != null)
                {
                    lock (mAccounts[s])
                    {
                        mAccounts[s].Money += Money[s];
                    }
                    send(s, Eldeto.Common.Msg.WMain, Eldeto.Common.Msg.WPServer2_Update_Wealth, new WealthAnswer(mAccounts[s].UserId, Money[s], 0).ToBytes());
                }
            }
            msg.m_byRunAwayUser = byte.MaxValue;
            broadcast(DDZ4PMsgs.DDZ_MSG_GAMEEND20, msg);
            mServer.TableGame(false, mStreams);
            for (int s = 0; s < Seats; s++)
            {
                mTrust[s] = false;
            }
        }

        /// <summary>
        /// A loser pays no more than his purse holds: a winning banker gets what the three pay; a
        /// losing banker's payment is shared by the three in proportion to what they won.
        /// </summary>
        private void limitLosses()
        {
            if (Money[Banker] >= 0)
            {
                Money[Banker] = 0;
                for (int s = 0; s < Seats; s++)
                {
                    if (s != Banker)
                    {
                        Money[s] = -Math.Min(-Money[s], purse(s));
                        Money[Banker] -= Money[s];
                    }
                }
                return;
            }
            int owed = -Money[Banker];
            int paid = Math.Min(owed, purse(Banker));
            int left = paid;
            for (int s = 0; s < Seats; s++)
            {
                if (s != Banker)
                {
                    Money[s] = (int)((long)Money[s] * paid / owed);
                    left -= Money[s];
                }
            }
            // What the shares leave over goes one to a seat, from the first.
            for (int s = 0; s < Seats && left > 0; s++)
            {
                if (s != Banker)
                {
                    Money[s]++;
                    left--;
                }
            }
            Money[Banker] = -paid;
        }

        /// <summary>
        /// What the seat's player holds; a seat without one pays in full.
        /// </summary>
        private int purse(int seat)
        {
            if (mAccounts[seat] == null)
            {
                return int.MaxValue;
            }
            lock (mAccounts[seat])
            {
                return Math.Max(0, mAccounts[seat].Money);
            }
        }

        #region cards
        private static int[] pointCounts(byte[] slots)
        {
            int[] counts = new int[Ddz4PPlay.Points];
            for (int slot = 0; slot < Slots; slot++)
            {
                counts[slot / 4] += slots[slot];
            }
            return counts;
        }

        /// <summary>
        /// Cards of the hand making up the count per point.
        /// </summary>
        private static byte[] slotsOf(byte[] hand, int[] counts)
        {
            byte[] set = new byte[Slots];
            for (int p = 0; p < Ddz4PPlay.Points; p++)
            {
                int need = counts[p];
                for (int c = 0; c < 4 && need > 0; c++)
                {
                    int take = Math.Min(need, hand[p * 4 + c]);
                    set[p * 4 + c] = (byte)take;
                    need -= take;
                }
            }
            return set;
        }

        private static int firstSlot(byte[] hand)
        {
            for (int slot = 0; slot < Slots; slot++)
            {
                if (hand[slot] > 0)
                {
                    return slot;
                }
            }
            return 0;
        }

        private static DDZ4PMsgs.CCardPile pile(byte[] slots)
        {
            DDZ4PMsgs.CCardPile pile = new DDZ4PMsgs.CCardPile();
            int total = 0;
            for (int slot = 0; slot < Slots; slot++)
            {
                pile.CardNums[slot] = slots[slot];
                pile.CardSums[slot / 4] += slots[slot];
                total += slots[slot];
            }
            pile.TotalCardsNum = total;
            return pile;
        }

        /// <summary>
        /// One card as the one-byte Card: colour in Type (4 for the jokers, small 0 and big 1),
        /// the face less one in Point (the two 1, the ace 13).
        /// </summary>
        private static DDZ4PMsgs.Card card(int slot)
        {
            int point = slot / 4;
            DDZ4PMsgs.Card card = new DDZ4PMsgs.Card();
            if (point >= Ddz4PPlay.SmallJoker)
            {
                card.Type = 4;
                card.Point = (byte)(point - Ddz4PPlay.SmallJoker);
            }
            else
            {
                card.Type = (byte)(slot % 4);
                card.Point = (byte)(point == 12 ? 1 : point + 2);
            }
            return card;
        }
        #endregion

        #region sending
        private void broadcast(byte idSub, Eldeto.Common.BasePacker msg)
        {
            for (int seat = 0; seat < Seats; seat++)
            {
                send(seat, idSub, msg);
            }
        }

        private void send(int seat, byte idSub, Eldeto.Common.BasePacker msg)
        {
            send(seat, DDZ4PMsgs.WGS_JY_DDZ4P_MSG, idSub, msg.ToBytes());
        }

        private void send(int seat, byte idMain, byte idSub, byte[] body)
        {
            NetworkStream stream = mStreams[seat];
            if (stream == null)
            {
                return;
            }
            try
            {
                mServer.Send(stream, idMain, idSub, body);
            }
            catch (IOException)
            {
                leave(seat);
            }
            catch (ObjectDisposedException)
            {
                leave(seat);
            }
        }

        /// <summary>
        /// A chat line or face from the seat goes to the other players at the table; the sender
        /// shows its own.
        /// </summary>
        public void Chat(int seat, byte[] body)
        {
            for (int s = 0; s < Seats; s++)
            {
                if (s != seat)
                {
                    send(s, Eldeto.Common.Msg.WPMain, Eldeto.Common.Msg.WPServer_HALL_UserChat, body);
                }
            }
        }

        /// <summary>
        /// The seat's player left the table: the table plays the seat from now on.
        /// </summary>
        public void Leave(int seat)
        {
            leave(seat);
            advance();
        }

        /// <summary>
        /// A player gone: the table plays the seat from now on.
        /// </summary>
        private void leave(int seat)
        {
            mStreams[seat] = null;
            mAccounts[seat] = null;
            mReady[seat] = false;
        }
        #endregion
    }
}
