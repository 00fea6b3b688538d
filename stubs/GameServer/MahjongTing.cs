// Stand-in for the game server's XLCH mahjong table: the seats it plays come in at the player's
// table as players (a hu names the seat that gave the tile), and what it tells the player of his
// hand from the hu check it plays by - the tiles a 13-tile hand waits on and whether it holds all
// three suits, a flower pig (after each of his discards), the discards that leave a 14-tile hand
// waiting (on each of his turns), and at a hu the winner's hu with every seat's hand and the
// winner's hu tile.
using System.Collections.Generic;
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;

namespace GameServer
{
    public partial class MahjongTable
    {
        /// <summary>
        /// The stand-in's only hu is the plain one (HuTypes.BASE), one fan.
        /// </summary>
        private const int HU_FAN = 1;

        /// <summary>
        /// The user id of the table's own player at a chair is this plus the chair.
        /// </summary>
        private const uint PLAYED_SEAT_ID = 900000000;

        /// <summary>
        /// The 27 tiles of the wall, each once.
        /// </summary>
        internal static readonly byte[] TILES = tiles();

        private static byte[] tiles()
        {
            List<byte> list = new List<byte>();
            foreach (MaJiangPaiTypes type in new[] { MaJiangPaiTypes.Wan, MaJiangPaiTypes.Tiao, MaJiangPaiTypes.Tong })
            {
                for (int value = 1; value <= 9; value++)
                {
                    list.Add((byte)MaJiangPai.Convert(new MaJiangPai(type, (MaJiangPaiValues)value)));
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// The seats the table plays come in (4,94) at the player's table, each at its chair, as a
        /// full table's players would; a chair a player of the room holds stays his.
        /// </summary>
        private static void seatPlayed(HallServer server, NetworkStream stream, HallRoom room, byte table, byte chair)
        {
            HashSet<int> held = new HashSet<int>();
            foreach (KeyValuePair<int, uint> seat in room.SeatedUsers())
            {
                held.Add(seat.Key);
            }
            for (byte c = 1; c <= SEATS; c++)
            {
                if (c != chair && !held.Contains((table - 1) * room.Chairs + c - 1))
                {
                    HallAccount played = new HallAccount(string.Empty, string.Empty, PLAYED_SEAT_ID + c, "机器人" + c);
                    server.Send(stream, Msg.WPMain, Msg.WP_WPServe_UserComeInRoomEX, new UserComeInRoomAnswer(played, table, c, 0).ToBytes());
                }
            }
        }

        /// <summary>
        /// After the player's discard: the tiles his hand waits on (none clears them), and whether he
        /// is a flower pig, his hand and sets holding all three suits (he has voided none).
        /// </summary>
        private static void sendHand(MahjongGame game)
        {
            MsgChaTing ting = new MsgChaTing();
            ting.TingHuCardList = waits(game, game.Hands[(int)game.Self]);
            send(game, ting);

            HashSet<MaJiangPaiTypes> suits = new HashSet<MaJiangPaiTypes>();
            foreach (byte c in game.Hands[(int)game.Self])
            {
                suits.Add(MaJiangPai.Convert((MjUICardType)c).MjType);
            }
            foreach (MjPileInfo pile in game.Piles)
            {
                suits.Add(MaJiangPai.Convert(pile.Card).MjType);
            }
            MsgFlowerPig pig = new MsgFlowerPig();
            pig.IsPig = suits.Count == 3;
            send(game, pig);
        }

        /// <summary>
        /// On the player's turn: each discard that leaves his hand waiting, with its waits.
        /// </summary>
        private static void sendPlayWaits(MahjongGame game)
        {
            List<byte> hand = game.Hands[(int)game.Self];
            List<TingBaseInfo> plays = new List<TingBaseInfo>();
            foreach (byte card in TILES)
            {
                List<byte> rest = new List<byte>(hand);
                if (!rest.Remove(card))
                {
                    continue;
                }
                CanHuCardInfo[] waiting = waits(game, rest);
                if (waiting.Length > 0)
                {
                    TingBaseInfo play = new TingBaseInfo();
                    play.CanPlayCard = (MjUICardType)card;
                    play.CanHuCardList = waiting;
                    plays.Add(play);
                }
            }
            MsgChaTingWhenPlayCard ting = new MsgChaTingWhenPlayCard();
            ting.TingPlayCardList = plays.ToArray();
            send(game, ting);
        }

        /// <summary>
        /// The tiles that make the hand win, each with its fan and how many of it the player has not
        /// seen (in his hand and sets or on the table).
        /// </summary>
        private static CanHuCardInfo[] waits(MahjongGame game, List<byte> hand)
        {
            List<CanHuCardInfo> list = new List<CanHuCardInfo>();
            foreach (byte card in TILES)
            {
                if (count(hand, card) < 4 && wins(hand, card))
                {
                    CanHuCardInfo info = new CanHuCardInfo();
                    info.Card = (MjUICardType)card;
                    info.Fan = HU_FAN;
                    info.CardNum = unseen(game, card);
                    list.Add(info);
                }
            }
            return list.ToArray();
        }

        private static int unseen(MahjongGame game, byte card)
        {
            int seen = count(game.Hands[(int)game.Self], card);
            foreach (List<byte> river in game.Rivers)
            {
                seen += count(river, card);
            }
            foreach (MjPileInfo pile in game.Piles)
            {
                if (pile.Card == (MjUICardType)card)
                {
                    seen += pile.Type == MjBaseDef.MJ_GRABTYPE_PENG ? 3 : 4;
                }
            }
            return seen < 4 ? 4 - seen : 0;
        }

        /// <summary>
        /// At a hu, before the result: the winner's hu and every seat's hand and sets, then the
        /// winner's hu tile from the seat it came from.
        /// </summary>
        private static void showHu(MahjongGame game, SitDirection? winner, MjBaseResult[] results)
        {
            if (!winner.HasValue)
            {
                return;
            }
            MsgUserHu hu = new MsgUserHu();
            hu.HuRstList = results;
            hu.CardHand = new MjUICardList[SEATS];
            hu.CardPiles = new MjPileInfoList[SEATS];
            for (int seat = 0; seat < SEATS; seat++)
            {
                hu.CardHand[seat] = new MjUICardList(game.Hands[seat].ToArray());
                hu.CardPiles[seat] = new MjPileInfoList(seat == (int)game.Self ? game.Piles.ToArray() : null);
            }
            send(game, hu);

            MjBaseResult win = results[(int)winner.Value];
            MjHuBaseData data = new MjHuBaseData();
            data.Idx = win.FangPao == -1 ? winner.Value : (SitDirection)win.FangPao;
            data.Card = win.HuCard;
            data.Fan = HU_FAN;
            MsgHuCardInfo info = new MsgHuCardInfo();
            info.Idx = winner.Value;
            info.HuCardList = new[] { data };
            send(game, info);
        }
    }
}
