// Stand-in for the game servers: a player who comes back to the seat he holds while its round is on
// (the enter-room request a client sends again after its login) is told so in the enter-room answer
// and sent the table's current state (the dou-di-zhu games' restore packets here, the mahjong
// table's in MahjongRestore.cs), and the table talks to his new connection.
using System.Net.Sockets;
using System.Collections.Generic;
using Eldeto.Common;
using Eldeto.DDZ3P;
using Eldeto.DDZ4P;

namespace GameServer
{
    public partial class HallServer
    {
        /// <summary>
        /// The enter-room answer of a player whose round is on at the seat he holds says he comes
        /// back (he logged in again after a drop).
        /// </summary>
        private void markCutReturn(HallAccount account, WPServer_EnterRoomResp entered)
        {
            HallRoom room;
            IGameTable table;
            if (seatTable(entered, out room, out table) && table.InRound(this, room, account.UserId, entered.roomID, entered.roomStation))
            {
                entered.CutReturnType = Msg_EnterRoom_Resp.EM_CUT_RETURN_TYPE.RELOGIN;
            }
        }

        /// <summary>
        /// After the enter-room answer: the round the seat takes part in is sent to the player as
        /// it stands.
        /// </summary>
        private void restoreTable(NetworkStream stream, HallAccount account, WPServer_EnterRoomResp entered)
        {
            HallRoom room;
            IGameTable table;
            if (seatTable(entered, out room, out table))
            {
                table.Restore(this, stream, account, room, entered.roomID, entered.roomStation);
            }
        }

        /// <summary>
        /// The room and game table of an answer that seated the player.
        /// </summary>
        private bool seatTable(WPServer_EnterRoomResp entered, out HallRoom room, out IGameTable table)
        {
            table = null;
            room = entered == null || !entered.Success || entered.roomID == 0 ? null : roomOf(entered.ServerId);
            return room != null && Tables.TryGetValue(room.GameId, out table);
        }
    }

    public partial class Ddz4PTable
    {
        public bool InRound(HallServer server, HallRoom room, uint userId, byte table, byte chair)
        {
            int seat;
            Ddz4PGame game = GameOf(server, room, userId, out seat);
            lock (game)
            {
                return game.State != emGameStateDDZ.gsNull && game.State != emGameStateDDZ.gsEnd;
            }
        }

        public void Restore(HallServer server, NetworkStream stream, HallAccount account, HallRoom room, byte table, byte chair)
        {
            int seat;
            Ddz4PGame game = GameOf(server, room, account.UserId, out seat);
            lock (game)
            {
                game.Restore(seat, stream, account);
            }
        }
    }

    public partial class Ddz3PTable
    {
        public bool InRound(HallServer server, HallRoom room, uint userId, byte table, byte chair)
        {
            Ddz3PGame game = GameAt(server, room, table);
            lock (game)
            {
                return chair <= Ddz3PGame.Seats && game.State != Ddz3PGame.Phase.Waiting && game.State != Ddz3PGame.Phase.Ended;
            }
        }

        public void Restore(HallServer server, NetworkStream stream, HallAccount account, HallRoom room, byte table, byte chair)
        {
            if (chair > Ddz3PGame.Seats)
            {
                return;
            }
            Ddz3PGame game = GameAt(server, room, table);
            lock (game)
            {
                game.Restore(chair - 1, stream);
            }
        }
    }

    public partial class Ddz4PGame
    {
        private const byte NoBid = byte.MaxValue;

        /// <summary>
        /// Each seat's last bid this round, NoBid before it has bid.
        /// </summary>
        private readonly byte[] mBids = new byte[Seats];

        /// <summary>
        /// The cards of the play on the table (mLastPlay), by slot.
        /// </summary>
        private byte[] mLastSet = new byte[Slots];

        /// <summary>
        /// The seat's player is back on a new connection: while a round is on he gets its state
        /// (DDZ_MSG_GAMEDATA) and the table plays with him again.
        /// </summary>
        public void Restore(int seat, NetworkStream stream, HallAccount account)
        {
            if (State == emGameStateDDZ.gsNull || State == emGameStateDDZ.gsEnd)
            {
                return;
            }
            mStreams[seat] = stream;
            mAccounts[seat] = account;
            send(seat, DDZ4PMsgs.DDZ_MSG_GAMEDATA, gameData(seat));
            advance();
        }

        /// <summary>
        /// The cards the seat holds, a count per slot.
        /// </summary>
        public byte[] HandOf(int seat)
        {
            return (byte[])mHands[seat].Clone();
        }

        /// <summary>
        /// The round as the seat sees it: its own hand, every seat's card count and bid, the
        /// banker, the back cards once the bidding is over, the play on the table, whose turn it is
        /// and the multiple the round stands at (doubled for each bomb and an open hand).
        /// </summary>
        private DDZ4PMsgs._DDZ_GameData gameData(int seat)
        {
            DDZ4PMsgs._DDZ_GameData msg = new DDZ4PMsgs._DDZ_GameData();
            msg.m_GameState = State;
            msg.UserCards = pile(mHands[seat]);
            msg.Score = (byte)CallScore;
            msg.Double = (byte)((1 << mBombsPlayed) * (mOpenPlay ? 2 : 1));
            msg.DZ = (byte)(Banker < 0 ? NoBid : Banker);
            // The doubling is said by all at once: it is the seat's turn while it has not said.
            bool doubles = State == emGameStateDDZ.gsDouble && seat != Banker && !mDoubleSaid[seat];
            msg.CardTurn = (byte)(doubles ? seat : Turn);
            msg.nBaseMoney = BaseMoney;
            for (int s = 0; s < Seats; s++)
            {
                msg.TotalCardsNum[s] = (byte)CardsLeft(s);
                msg.CallScore[s] = mBids[s];
                msg.CanUseBomb[s] = BombsAllowed;
                msg.UsedBomb[s] = (byte)(BombsAllowed - mBombsLeft[s]);
            }
            if (mLastPlay != null)
            {
                msg.OldCards[mLastPlayer] = pile(mLastSet);
            }
            if (Banker >= 0 && State != emGameStateDDZ.gsCall)
            {
                int i = 0;
                for (int slot = 0; slot < Slots; slot++)
                {
                    for (int k = 0; k < mBack[slot]; k++)
                    {
                        msg.TableCard[i++] = card(slot);
                    }
                }
            }
            if (State == emGameStateDDZ.gsPlaying)
            {
                msg.OpenPlay = (byte)(mOpenPlay ? 1 : 0);
                if (mOpenPlay)
                {
                    msg.OpenCards = pile(mHands[Banker]);
                }
            }
            return msg;
        }
    }

    public partial class Ddz3PGame
    {
        private const byte NoBid = byte.MaxValue;

        /// <summary>
        /// Each seat's last bid this round, NoBid before it has bid.
        /// </summary>
        private readonly byte[] mBids = new byte[Seats];

        /// <summary>
        /// The cards of the play on the table (mLast).
        /// </summary>
        private List<int> mLastCards = new List<int>();

        /// <summary>
        /// The seat's player is back on a new connection: while a round is on he gets its state
        /// (DDZ3_MSG_CUTUSERCOMEIN) and the table plays with him again.
        /// </summary>
        public void Restore(int seat, NetworkStream stream)
        {
            if (State == Phase.Waiting || State == Phase.Ended)
            {
                return;
            }
            mPlayers[seat] = stream;
            send(seat, DDZ3PMsgs.DDZ3_MSG_CUTUSERCOMEIN, cutUserComeIn(seat));
            runSeats();
        }

        /// <summary>
        /// The round as the seat sees it: its own hand, every seat's card count, bid, double and
        /// trust, the banker and the bottom cards once the bidding is over, the play on the table,
        /// whose turn it is and the multiple the round stands at (doubled for each bomb, tripled
        /// for the banker's open hand).
        /// </summary>
        private _DDZ3_CutUserComeIn cutUserComeIn(int seat)
        {
            _DDZ3_CutUserComeIn msg = new _DDZ3_CutUserComeIn();
            msg.CallEnd = (byte)(Banker >= 0 ? 1 : 0);
            msg.AddEnd = (byte)(State == Phase.Playing ? 1 : 0);
            msg.DoubleEnd = msg.AddEnd;
            msg.UserCard = Ddz3PRules.ToBits(mHands[seat]);
            msg.CallTurn = (byte)mTurn;
            msg.CardTurn = (byte)mTurn;
            msg.Score = (byte)mBid;
            msg.Double = (1 << mBombs) * (mOpened ? 3 : 1);
            msg.PerScore = BaseScore;
            msg.EScore = BaseScore;
            msg.DZ = (byte)(Banker < 0 ? NoBid : Banker);
            msg.IsLiangpai = (byte)(mOpened ? 1 : 0);
            for (int s = 0; s < Seats; s++)
            {
                msg.UserCardNums[s] = (byte)mHands[s].Count;
                msg.CallScore[s] = mBids[s];
                msg.AddScore[s] = mDoubles[s];
                msg.m_bUserTrust[s] = (byte)(mTrusted[s] ? 1 : 0);
                msg.TableCard[s] = Banker >= 0 ? Ddz3PRules.ToCard(mBottom[s]) : Ddz3PRules.NoCard();
            }
            if (mLast != null)
            {
                msg.OldCard[mLastPlayer] = Ddz3PRules.ToBits(mLastCards);
                msg.OldCardNums[mLastPlayer] = (byte)mLastCards.Count;
            }
            return msg;
        }
    }
}
