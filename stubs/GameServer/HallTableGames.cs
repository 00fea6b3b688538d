// Stand-in for the game's hall server: the games in play at the tables of a table room. A table's
// game begins when the game table deals a round to a player seated there and ends with that
// round; the players in the room hear each (4,84)/(4,85), and entering the room lists the tables
// in play (4,41) after the players seated there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallRoom
    {
        /// <summary>
        /// The tables (counted from 1) whose game is in play.
        /// </summary>
        private readonly HashSet<int> mPlaying = new HashSet<int>();

        /// <summary>
        /// Marks the table's game in play (begun) or over; false when it already was.
        /// </summary>
        public bool SetPlaying(int table, bool begun)
        {
            lock (mPlaying)
            {
                return begun ? mPlaying.Add(table) : mPlaying.Remove(table);
            }
        }

        public List<int> PlayingTables()
        {
            lock (mPlaying)
            {
                return mPlaying.OrderBy(t => t).ToList();
            }
        }
    }

    public partial class HallServer
    {
        /// <summary>
        /// The round at the table of the players on these connections (the first one seated in a
        /// table room) has been dealt (begun) or has ended; a game table calls it.
        /// </summary>
        public void TableGame(bool begun, params NetworkStream[] streams)
        {
            foreach (NetworkStream stream in streams.Where(s => s != null))
            {
                HallAccount account;
                lock (mSessions)
                {
                    mSessions.TryGetValue(stream, out account);
                }
                HallRoom room = account == null ? null : HallStateOf(account.UserId).Room;
                byte table;
                byte chair;
                if (room != null && room.TableRoom && room.SeatOf(account.UserId, out table, out chair))
                {
                    TableGame(room, table, begun);
                    return;
                }
            }
        }

        /// <summary>
        /// The game at the table of the room has begun or ended: the players in the room hear it
        /// when that changes the table.
        /// </summary>
        public void TableGame(HallRoom room, int table, bool begun)
        {
            if (!room.SetPlaying(table, begun))
            {
                return;
            }
            log("table game {0}: room {1}, table {2}", begun ? "begun" : "ended", room.ServerId, table);
            List<KeyValuePair<NetworkStream, HallAccount>> sessions;
            lock (mSessions)
            {
                sessions = mSessions.ToList();
            }
            foreach (KeyValuePair<NetworkStream, HallAccount> session in sessions.Where(s => HallStateOf(s.Value.UserId).Room == room))
            {
                try
                {
                    sendAnswer(session.Key, begun ? (BasePacker)new GameBeginAnswer((byte)table) : new GameEndAnswer((byte)table));
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
                {
                    // A connection that has gone hears nothing.
                }
            }
        }

        /// <summary>
        /// After a table room's tables, chairs and players: the tables in play.
        /// </summary>
        private void sendPlayingTables(NetworkStream stream, WPServer_EnterRoomResp resp)
        {
            HallRoom room = roomOf(resp.ServerId);
            List<int> tables = room == null || !resp.Success || !room.TableRoom ? new List<int>() : room.PlayingTables();
            if (tables.Count > 0)
            {
                sendAnswer(stream, new PlayingTablesAnswer(tables));
            }
        }

        /// <summary>
        /// The tables in play, wNums of them.
        /// </summary>
        private class PlayingTablesAnswer : WPServer_Hal_PlayingRoomList
        {
            public PlayingTablesAnswer(List<int> tables)
            {
                foreach (int table in tables.Take(room.Length))
                {
                    room[wNums++] = (ushort)table;
                }
            }

            protected override void packMsgBody()
            {
                packField(wNums);
                for (int i = 0; i < wNums; i++)
                {
                    packField(room[i]);
                }
            }
        }

        private class GameBeginAnswer : WPServer_HALL_GameBegin
        {
            public GameBeginAnswer(byte table)
            {
                roomID = table;
            }

            protected override void packMsgBody()
            {
                packField(roomID);
            }
        }

        private class GameEndAnswer : WPServer_HALL_GameEnd
        {
            public GameEndAnswer(byte table)
            {
                roomID = table;
            }

            protected override void packMsgBody()
            {
                packField(roomID);
            }
        }
    }
}
