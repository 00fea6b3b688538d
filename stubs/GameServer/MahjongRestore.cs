// Stand-in for the game server's XLCH mahjong table: a player who comes back to his seat while his
// game is on (he logged in again after a drop) is sent the game as it stands - the extended
// information (banker, base score, state, turn, his clock), his pending claim on a discard, every seat's hand,
// sets and discards, the change-three step, the tiles left in the wall and the game's state - and the game
// goes on with his new connection.
using System.Net.Sockets;
using Eldeto.Game.MaJiang.Base;

namespace GameServer
{
    public partial class MahjongTable
    {
        public bool InRound(HallServer server, HallRoom room, uint userId, byte table, byte chair)
        {
            MahjongGame game = gameOf(userId);
            if (game == null)
            {
                return false;
            }
            lock (game)
            {
                return !game.Over;
            }
        }

        public void Restore(HallServer server, NetworkStream stream, HallAccount account, HallRoom room, byte table, byte chair)
        {
            MahjongGame game = gameOf(account.UserId);
            if (game == null)
            {
                return;
            }
            lock (game)
            {
                if (game.Over)
                {
                    return;
                }
                game.Stream = stream;
                seatPlayed(server, stream, room, table, chair);
                // The begin's answer, if still to come, went with the old connection.
                game.BeginUnanswered = false;
                MjGameStateType state = game.Chosen != null ? MjGameStateType.Change3Cards : MjGameStateType.PlayCard;
                bool mine = state == MjGameStateType.PlayCard && game.Turn == game.Self && game.Offered == 0;

                MsgMjExtendInfo info = new MsgMjExtendInfo();
                info.Banker = game.Self;
                info.BaseScore = game.BaseScore;
                info.ProcID = (byte)state;
                info.Turn = game.Turn;
                info.LeftTimeOut = mine ? TURN_SECONDS : 0;
                send(game, info);

                // The client takes the first operation flag after the extended information as the
                // one to show once the table is drawn; with nothing to claim it is empty.
                if (game.Offered == 0 || !offer(game, game.OfferedFrom, game.Offered))
                {
                    send(game, new MsgMjOperFlag());
                }

                MsgMjPlayCardInfo cards = new MsgMjPlayCardInfo();
                cards.CardHand = new MjUICardList[SEATS];
                cards.CardRiver = new MjUICardList[SEATS];
                cards.CardPiles = new MjPileInfoList[SEATS];
                for (int seat = 0; seat < SEATS; seat++)
                {
                    byte[] hand = game.Hands[seat].ToArray();
                    cards.CardHand[seat] = new MjUICardList(seat == (int)game.Self ? hand : backs(hand.Length));
                    cards.CardRiver[seat] = new MjUICardList(game.Rivers[seat].ToArray());
                    cards.CardPiles[seat] = new MjPileInfoList(seat == (int)game.Self ? game.Piles.ToArray() : null);
                }
                send(game, cards);

                MsgChangCardUserComeIn2 change = new MsgChangCardUserComeIn2();
                byte[] chosen = game.Chosen != null ? game.Chosen[(int)game.Self] : null;
                change.ModuleProcess = game.Chosen != null ? MsgChangCardUserComeIn2.ProcessState.WaitingChoose : MsgChangCardUserComeIn2.ProcessState.End;
                change.ChangeCards = chosen != null ? toCards(chosen) : new MjUICardType[0];
                send(game, change);
                sendWallNum(game);
                sendState(game, state);
                if (mine)
                {
                    selfTurn(game);
                }
            }
        }

        private MahjongGame gameOf(uint userId)
        {
            MahjongGame game;
            lock (mGames)
            {
                return mGames.TryGetValue(userId, out game) ? game : null;
            }
        }

        /// <summary>
        /// The player's set of a claim (a gang on his peng turns the peng into the gang), and the
        /// claimed discard leaves its seat's discards.
        /// </summary>
        private static void keepPile(MahjongGame game, MjBaseDef type)
        {
            MjPileInfo pile = game.Piles.Find(p => p.Card == (MjUICardType)game.Offered && p.Type == MjBaseDef.MJ_GRABTYPE_PENG);
            if (type != MjBaseDef.MJ_GRABTYPE_GANG_MX || pile == null)
            {
                pile = new MjPileInfo();
                pile.Card = (MjUICardType)game.Offered;
                pile.From = game.OfferedFrom;
                game.Piles.Add(pile);
            }
            pile.Type = type;
            if (game.OfferedFrom != game.Self)
            {
                game.Rivers[(int)game.OfferedFrom].RemoveAt(game.Rivers[(int)game.OfferedFrom].Count - 1);
            }
        }
    }
}
