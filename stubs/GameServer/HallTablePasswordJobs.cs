// Stand-in for the game's hall server: table passwords and watchers in a table room. A player's
// table config (WPServer_Config29, (4,65)) holds his password, and the table he sits at is locked
// with it while he holds the seat; the room's table list marks a locked table (4,43). A chair at a
// locked table is entered with its password (4,57), as a chair's tap is answered; a wrong password,
// or none (4,56), is refused (4,61). A watcher (4,58)/(4,59) of a held chair hears that he watches
// it (4,53), his user-in-room message as a watcher (4,94) and the enter-room answer (3,97) for it.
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
        /// User id to the password of his table config.
        /// </summary>
        private readonly Dictionary<uint, string> mTablePasswords = new Dictionary<uint, string>();

        /// <summary>
        /// Sets the user's table password, as his table config does; an empty one clears it.
        /// </summary>
        public void SetTablePassword(uint userId, string password)
        {
            lock (mTablePasswords)
            {
                if (string.IsNullOrEmpty(password))
                {
                    mTablePasswords.Remove(userId);
                }
                else
                {
                    mTablePasswords[userId] = password;
                }
            }
        }

        /// <summary>
        /// The password the table (counted from 1) is locked with: that of the player in its lowest
        /// chair who set one; empty when the table is open.
        /// </summary>
        public string TablePassword(HallRoom room, int table)
        {
            return tablePassword(room, table, 0);
        }

        /// <summary>
        /// The table's password as another player than the given one finds it.
        /// </summary>
        private string tablePassword(HallRoom room, int table, uint exceptUserId)
        {
            IEnumerable<KeyValuePair<int, uint>> seats = room.SeatedUsers()
                .Where(s => s.Key / room.Chairs + 1 == table && s.Value != exceptUserId).OrderBy(s => s.Key);
            lock (mTablePasswords)
            {
                foreach (KeyValuePair<int, uint> seat in seats)
                {
                    string password;
                    if (mTablePasswords.TryGetValue(seat.Value, out password))
                    {
                        return password;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// After a table room's tables, chairs and players: the locked tables.
        /// </summary>
        private void sendTableLocks(NetworkStream stream, WPServer_EnterRoomResp resp)
        {
            HallRoom room = roomOf(resp.ServerId);
            if (!resp.Success || room == null || !room.TableRoom)
            {
                return;
            }
            for (int table = 1; table <= room.Tables; table++)
            {
                if (TablePassword(room, table).Length > 0)
                {
                    sendAnswer(stream, new WPServer_Hall_LockRoom { roomID = (ushort)table });
                }
            }
        }

        /// <summary>
        /// The table config, and a chair's entry or watch in a table room where the table is locked
        /// or a password or watch is asked for; false for any other frame, and for a plain entry at
        /// an open table, which is answered as ever.
        /// </summary>
        private bool handleTablePassword(NetworkStream stream, HallAccount account, byte idMain, byte idSub, byte[] body)
        {
            HallRoom room = roomOf(account);
            if (isRequest<WPServer_Config29>(idMain, idSub))
            {
                TableConfigRequest config = unpack<TableConfigRequest>(body);
                if (config.bUpdateGamePSW != 0)
                {
                    SetTablePassword(account.UserId, Utils.Utf8BytesToUtf8String(config.gamePSW));
                }
                byte held;
                byte heldChair;
                if (room != null && room.SeatOf(account.UserId, out held, out heldChair) && TablePassword(room, held).Length > 0)
                {
                    sendAnswer(stream, new WPServer_Hall_LockRoom { roomID = held });
                }
                return true;
            }
            bool watch = isRequest<WP_WPServer_WatchComeInRoom>(idMain, idSub) || isRequest<WP_WPServer_WatchComeInRoom_PSW>(idMain, idSub);
            bool withPassword = isRequest<WP_WPServer_ComeInRoom_PSW>(idMain, idSub) || isRequest<WP_WPServer_WatchComeInRoom_PSW>(idMain, idSub);
            if ((!watch && !withPassword && !isRequest<WP_WPServer_ComeInRoom>(idMain, idSub)) || room == null || !room.TableRoom)
            {
                return false;
            }
            ushort table = BitConverter.ToUInt16(body, 0);
            byte chair = body[2];
            string password = withPassword ? Utils.Utf8BytesToUtf8String(body.Skip(3).Take(33).ToArray()) : "";
            string locked = tablePassword(room, table, account.UserId);
            log("come in {0}: table {1}, chair {2}, watch {3}, password {4}, locked {5}", account.UserId, table, chair, watch, withPassword, locked.Length > 0);
            if (locked.Length > 0 && password != locked)
            {
                sendAnswer(stream, new ComeInFailAnswer((byte)EM_COME_IN_ROOM_STATE.FAIL_PSW_FAIL));
                return true;
            }
            if (watch)
            {
                watchChair(stream, account, room, table, chair);
                return true;
            }
            if (!withPassword)
            {
                return false;
            }
            return handleTableRoom(stream, account, Msg.WPMain, Msg.WP_WPServer_ComeInRoom, body.Take(3).ToArray());
        }

        /// <summary>
        /// Lets the account watch the player at the chair; refused when no one holds it.
        /// </summary>
        private void watchChair(NetworkStream stream, HallAccount account, HallRoom room, ushort table, byte chair)
        {
            int key = (table - 1) * room.Chairs + chair - 1;
            bool held = table >= 1 && table <= room.Tables && chair >= 1 && chair <= room.Chairs
                && room.SeatedUsers().Any(s => s.Key == key && s.Value != account.UserId);
            log("watch {0}: table {1}, chair {2}, {3}", account.UserId, table, chair, held);
            if (!held)
            {
                sendAnswer(stream, new ComeInFailAnswer((byte)EM_COME_IN_ROOM_STATE.FAIL_NOUSER));
                return;
            }
            sendAnswer(stream, new WatchUserAnswer(account.UserId, table, chair));
            UserComeInRoomAnswer comeIn = new UserComeInRoomAnswer(account, table, chair, logoOf(account));
            comeIn.iPlayerStatus = (int)EM_PlayerStatus.Watching;
            sendAnswer(stream, comeIn);
            WPServer_EnterRoomResp resp = new WPServer_EnterRoomResp();
            resp.roomID = (byte)table;
            resp.roomStation = chair;
            fillEnterRoom(resp, account, room);
            sendAnswer(stream, resp);
        }

        private class TableConfigRequest : WPServer_Config29
        {
            protected override void unpackMsgBody()
            {
                unpackField(ref lMinScore);
                unpackField(ref bUpdateGamePSW);
                unpackField(ref wDifScore);
                unpackField(ref bMaxCut);
                unpackField(ref bLimitIP_3);
                unpackField(ref wMinNetSpeed);
                unpackField(ref bLimitIP);
                unpackField(ref bAllowInvite);
                unpackField(ref bMaxRunAway);
                unpackField(ref bAllowPrivateChat);
                unpackField(gamePSW);
            }
        }

        private class WatchUserAnswer : WP_WPServe_WatchUserComeInRoom
        {
            public WatchUserAnswer(uint userId, ushort table, byte chair)
            {
                _userID = userId;
                roomID = table;
                roomStation = chair;
            }

            protected override void packMsgBody()
            {
                packField(_userID);
                packField(roomID);
                packField(roomStation);
            }
        }
    }
}
