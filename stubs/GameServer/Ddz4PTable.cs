// Stand-in for the game server's four-player dou-di-zhu tables: the frames of the players a room of
// the game seats, read and answered with the game's own packets (main GameServerToClient.DDZ, subs
// DDZMsgDefine); each (room, table) plays one Ddz4PGame.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Eldeto.Common;
using Eldeto.DDZ4P;

namespace GameServer
{
    public partial class Ddz4PTable : IGameTable
    {
        /// <summary>
        /// The hall's four-player dou-di-zhu (PlayControl takes its doubling path; the Yancheng game 44
        /// that shares the scripts has no room here).
        /// </summary>
        public const ushort GameId = HallGame.Ddz4PId;

        private readonly Dictionary<string, Ddz4PGame> mGames = new Dictionary<string, Ddz4PGame>();
        private readonly Random mRandom;

        public Ddz4PTable(int seed)
        {
            mRandom = new Random(seed);
        }

        public Ddz4PTable() : this(Environment.TickCount)
        {
        }

        /// <summary>
        /// The game at the player's table, made on first use.
        /// </summary>
        public Ddz4PGame GameOf(HallServer server, HallRoom room, uint userId, out int seat)
        {
            byte table;
            byte chair;
            if (!room.Seat(userId, out table, out chair))
            {
                seat = -1;
                return null;
            }
            seat = chair - 1;
            string key = room.ServerId + "/" + table;
            lock (mGames)
            {
                Ddz4PGame game;
                if (!mGames.TryGetValue(key, out game))
                {
                    game = new Ddz4PGame(server, mRandom);
                    mGames[key] = game;
                }
                return game;
            }
        }

        public bool Handle(HallServer server, NetworkStream stream, HallAccount account, HallRoom room, byte idMain, byte idSub, byte[] body)
        {
            bool ready = idMain == Msg.WPMain && idSub == Msg.WPServer_Room_IamReady;
            bool chat = idMain == Msg.WPMain && idSub == Msg.WPServer_HALL_UserChat;
            bool left = idMain == Msg.WPMain && idSub == Msg.WPServer_RoomLeft;
            if (!ready && !chat && !left && idMain != (byte)GameServerToClient.DDZ)
            {
                return false;
            }
            int seat;
            Ddz4PGame game = GameOf(server, room, account.UserId, out seat);
            if (game == null)
            {
                return false;
            }
            lock (game)
            {
                if (ready)
                {
                    game.Ready(seat, stream, account, seatedAt(room, account.UserId));
                    return true;
                }
                if (chat)
                {
                    game.Chat(seat, body);
                    return true;
                }
                if (left)
                {
                    // The hall answers the leave; the table only frees the seat.
                    game.Leave(seat);
                    return false;
                }
                switch ((DDZMsgDefine)idSub)
                {
                    case DDZMsgDefine._DDZ_Call_RQ:
                        game.Call(seat, unpack<DDZ4PMsgs._DDZ_Call>(body).Score);
                        return true;
                    case DDZMsgDefine._DDZ_Double_RQ:
                        game.Double(seat, unpack<DDZ4PMsgs._DDZ_Double>(body).bDouble != 0);
                        return true;
                    case DDZMsgDefine._DDZ_SelMode_RQ:
                        game.SelectMode(seat, unpack<DDZ4PMsgs._DDZ_SelMode>(body));
                        return true;
                    case DDZMsgDefine._DDZ_PlayCard_RQ:
                        game.Play(seat, unpack<DDZ4PMsgs._DDZ_PlayCard>(body).PlayedCards.CardNums);
                        return true;
                    case DDZMsgDefine._DDZ_Play_Deal_RQ:
                        game.Pass(seat);
                        return true;
                    case DDZMsgDefine._DDZ_SetTrust_RQ:
                        game.SetTrust(seat, unpack<DDZ4PMsgs._DDZ_SetTrust>(body).m_IsTrust != 0);
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The seats (from 0) the room holds for a player at the user's table.
        /// </summary>
        private static bool[] seatedAt(HallRoom room, uint userId)
        {
            bool[] seated = new bool[Ddz4PGame.Seats];
            byte table;
            byte chair;
            if (room.SeatOf(userId, out table, out chair))
            {
                foreach (KeyValuePair<int, uint> held in room.SeatedUsers())
                {
                    if (held.Key / room.Chairs == table - 1 && held.Key % room.Chairs < Ddz4PGame.Seats)
                    {
                        seated[held.Key % room.Chairs] = true;
                    }
                }
            }
            return seated;
        }

        private static T unpack<T>(byte[] body) where T : BasePacker, new()
        {
            T msg = new T();
            msg.Unpack(body, body.Length, 0);
            return msg;
        }
    }
}
