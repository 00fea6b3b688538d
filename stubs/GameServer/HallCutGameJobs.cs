// Stand-in for the game's hall server: a player cut from his game back to the hall
// (WP_WPServe_User_CutGameServer, (4,46)). He leaves the room he entered and his seat there is
// freed; a table of the room's game hears him leave the seat. The answer (4,47) succeeds when he
// was in a room and lists the rooms of its game with the players still seated in each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        /// <summary>
        /// Answers the cut request and returns true; false for any other frame.
        /// </summary>
        private bool handleCutGameServer(NetworkStream stream, HallAccount account, byte idMain, byte idSub, byte[] body)
        {
            if (!isRequest<WP_WPServe_User_CutGameServer>(idMain, idSub))
            {
                return false;
            }
            HallRoom room = roomOf(account, true);
            CutGameServerAnswer answer = new CutGameServerAnswer();
            answer.byRes = unchecked((byte)WP_WPServe_User_CutGameServer_Ret._RES.eFail);
            if (room != null)
            {
                byte table;
                byte chair;
                IGameTable game;
                if (room.SeatOf(account.UserId, out table, out chair) && Tables.TryGetValue(room.GameId, out game))
                {
                    game.Handle(this, stream, account, room, Msg.WPMain, Msg.WPServer_RoomLeft, new byte[0]);
                }
                room.Leave(account.UserId);
                List<HallRoom> rooms;
                lock (Rooms)
                {
                    rooms = Rooms.Where(r => r.GameId == room.GameId).ToList();
                }
                answer.byRes = (byte)WP_WPServe_User_CutGameServer_Ret._RES.eSuccess;
                answer.SetRooms(rooms);
            }
            log("cut game server {0}: room {1}, result {2}", account.UserId, room == null ? 0 : room.ServerId, answer.byRes);
            sendAnswer(stream, answer);
            return true;
        }

        private class CutGameServerAnswer : WP_WPServe_User_CutGameServer_Ret
        {
            private readonly byte[] mList = new byte[1024];

            /// <summary>
            /// Each room as ST_Simple_RoomInfo: its server id and the players seated in it.
            /// </summary>
            public void SetRooms(List<HallRoom> rooms)
            {
                int count = Math.Min(rooms.Count, Math.Min(byte.MaxValue, mList.Length / ST_Simple_RoomInfo._SIZE));
                byRoomNum = (byte)count;
                for (int i = 0; i < count; i++)
                {
                    BitConverter.GetBytes(rooms[i].ServerId).CopyTo(mList, i * ST_Simple_RoomInfo._SIZE);
                    BitConverter.GetBytes((ushort)rooms[i].Players).CopyTo(mList, i * ST_Simple_RoomInfo._SIZE + 2);
                }
            }

            protected override void packMsgBody()
            {
                packField(byRes);
                packField(byRoomNum);
                packField(mList);
            }
        }
    }
}
