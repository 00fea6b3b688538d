// Stand-in for the game's hall server: a queue room, where the enter-room answer seats no one and
// the client then asks to join the room's queue (WPServer_HallQueueJoin). The game server's
// information (4,42) carries the queue flag ahead of the room's properties; the queue join is
// answered with its result, and the queue seats the player at the seat he holds or the first free chair: the
// user-in-room message (4,94), then the enter-room answer (3,97) for that seat.
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallRoom
    {
        /// <summary>
        /// The room seats its players through the queue (the game server's queue flag 0x10).
        /// </summary>
        public bool QueueRoom;
    }

    public partial class HallServer
    {
        /// <summary>
        /// Bit 4 of the game server's flags: the room queues its players.
        /// </summary>
        private const ushort QUEUE_FLAG = 0x10;

        /// <summary>
        /// Ahead of a queue room's properties: the game server's information with the queue flag.
        /// </summary>
        private void sendQueueRoomInfo(NetworkStream stream, WPServer_EnterRoomResp resp)
        {
            HallRoom room = roomOf(resp.ServerId);
            if (resp.Success && room != null && room.QueueRoom)
            {
                TableCountAnswer info = new TableCountAnswer(room.Tables);
                info.wFlagId |= QUEUE_FLAG;
                send(stream, Msg.WPMain, Msg.WPServer_Hall_ServerInfo21, info.ToBytes());
            }
        }

        /// <summary>
        /// The queue join (1) of a player in a queue room: the result, then the seat the queue
        /// finds and the enter-room answer for it. False for any other frame or room.
        /// </summary>
        private bool handleQueueRoom(NetworkStream stream, HallAccount account, byte idMain, byte idSub, byte[] body)
        {
            if (!isRequest<WPServer_HallQueueJoin>(idMain, idSub) || body.Length < 1 || body[0] != 1)
            {
                return false;
            }
            HallRoom room = roomOf(account);
            if (room == null || !room.QueueRoom)
            {
                return false;
            }
            WPServer_EnterRoomResp resp = new WPServer_EnterRoomResp();
            if (!room.Seat(account.UserId, out resp.roomID, out resp.roomStation))
            {
                sendAnswer(stream, new QueueJoinAnswer(WPServer_HallQueueJoinResult.RES.Unknow));
                return true;
            }
            sendAnswer(stream, new QueueJoinAnswer(WPServer_HallQueueJoinResult.RES.eRes_SuccessIn));
            fillEnterRoom(resp, account, room);
            sendUserComeInRoom(stream, account, resp);
            sendAnswer(stream, resp);
            log("queue seat {0}: server {1}, table {2}, chair {3}", account.UserId, room.ServerId, resp.roomID, resp.roomStation);
            return true;
        }

        /// <summary>
        /// The queue join's result byte.
        /// </summary>
        private class QueueJoinAnswer : WPServer_HallQueueJoinResult
        {
            public QueueJoinAnswer(RES result)
            {
                byResult = (byte)result;
            }

            protected override void packMsgBody()
            {
                packField(byResult);
            }
        }
    }
}
