// Stand-in for the game's hall server: a table room, where the player picks his table and chair
// from the room's table list instead of being seated by the enter-room answer. The login lists
// the room with the table-view flag (4,79); entering it sends the room's tables (4,42), their
// chairs (4,44) and the players already seated (4,40); the chosen chair (4,56) is answered with
// the user-in-room message (4,94) and then the enter-room answer (3,97) for that seat.
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallRoom
    {
        /// <summary>
        /// The room shows its tables (the client's table view, no match background) and seats a
        /// player only at the chair he picks.
        /// </summary>
        public bool TableRoom;

        /// <summary>
        /// The seat the enter-room answer gives: none yet in a table room or in a queue room where the
        /// user holds none, else the one Seat finds.
        /// </summary>
        public bool Enter(uint userId, out byte table, out byte chair)
        {
            if (TableRoom || (QueueRoom && !SeatOf(userId, out table, out chair)))
            {
                table = 0;
                chair = 0;
                return true;
            }
            return Seat(userId, out table, out chair);
        }

        /// <summary>
        /// The seats held: (table - 1) * Chairs + chair - 1, and the user id.
        /// </summary>
        public List<KeyValuePair<int, uint>> SeatedUsers()
        {
            lock (mSeats)
            {
                return mSeats.Select(s => new KeyValuePair<int, uint>(s.Key, s.Value)).ToList();
            }
        }
    }

    public partial class HallServer
    {
        /// <summary>
        /// Bit 2 of the extended server list's user data: the room shows its tables.
        /// </summary>
        private const uint TABLE_VIEW_FLAG = 1 << 2;

        private HallRoom roomOf(int serverId)
        {
            lock (Rooms)
            {
                return Rooms.Find(r => r.ServerId == serverId);
            }
        }

        private bool isTableRoom(int serverId)
        {
            HallRoom room = roomOf(serverId);
            return room != null && room.TableRoom;
        }

        /// <summary>
        /// After the server list: the table rooms among the listed ones, flagged for the table view.
        /// </summary>
        private void sendServerListEx(NetworkStream stream)
        {
            List<HallRoom> tableRooms = listedRooms().Where(r => r.TableRoom).ToList();
            if (tableRooms.Count > 0)
            {
                send(stream, Msg.WPServer_ServerListEXRet, new ServerListExAnswer(tableRooms).ToBytes());
            }
        }

        /// <summary>
        /// Ahead of a table room's enter-room answer: its tables, their chairs and who sits where.
        /// </summary>
        private void sendTableStates(NetworkStream stream, WPServer_EnterRoomResp resp)
        {
            HallRoom room = roomOf(resp.ServerId);
            if (!resp.Success || room == null || !room.TableRoom)
            {
                return;
            }
            send(stream, Msg.WPMain, Msg.WPServer_Hall_ServerInfo21, new TableCountAnswer(room.Tables).ToBytes());
            send(stream, Msg.WPMain, Msg.WPServer_Hal_ServerInfoEX, new ChairCountAnswer(room.Chairs).ToBytes());
            List<WPServer_Hall_UserData22_Node> users = new List<WPServer_Hall_UserData22_Node>();
            foreach (KeyValuePair<int, uint> seat in room.SeatedUsers())
            {
                HallAccount account = accountOf(seat.Value);
                if (account != null)
                {
                    users.Add(new TableUserAnswer(account, (byte)(seat.Key / room.Chairs + 1), (byte)(seat.Key % room.Chairs + 1)));
                }
            }
            if (users.Count > 0)
            {
                send(stream, Msg.WPMain, Msg.WPServer_Hall_UserData22, new TableUsersAnswer(users).ToBytes());
            }
        }

        /// <summary>
        /// The chosen chair of a table room: the come-in answer, and once seated the enter-room
        /// answer for that table and chair, which starts the client's game. False for any other
        /// frame or room.
        /// </summary>
        private bool handleTableRoom(NetworkStream stream, HallAccount account, byte idMain, byte idSub, byte[] body)
        {
            if (!isRequest<WP_WPServer_ComeInRoom>(idMain, idSub))
            {
                return false;
            }
            HallRoom room = roomOf(account);
            if (room == null || !room.TableRoom)
            {
                return false;
            }
            ushort table = System.BitConverter.ToUInt16(body, 0);
            byte chair = body[2];
            BasePacker answer = comeIn(account, table, chair);
            sendAnswer(stream, answer);
            if (answer is UserComeInRoomAnswer)
            {
                sendTableMates(stream, account, room, table, chair);
                WPServer_EnterRoomResp resp = new WPServer_EnterRoomResp();
                resp.roomID = (byte)table;
                resp.roomStation = chair;
                fillEnterRoom(resp, account, room);
                sendAnswer(stream, resp);
            }
            return true;
        }

        /// <summary>
        /// One 16-byte ServerNodeEX for each table room, with the table-view flag.
        /// </summary>
        private class ServerListExAnswer : WPServer_ServerListEXRet
        {
            private readonly byte[] mList = new byte[1024];

            public ServerListExAnswer(List<HallRoom> rooms)
            {
                foreach (HallRoom room in rooms.Take(mList.Length / ServerNodeEX._SIZE))
                {
                    byte[] node = new ServerNodeExAnswer(room.ServerId).ToBytes();
                    node.CopyTo(mList, bSize * ServerNodeEX._SIZE);
                    bSize++;
                }
            }

            protected override void packMsgBody()
            {
                packField(bSize);
                packField(mList);
            }
        }

        private class ServerNodeExAnswer : ServerNodeEX
        {
            public ServerNodeExAnswer(ushort serverId)
            {
                wServerID = serverId;
                dwUserData0 = TABLE_VIEW_FLAG;
            }

            protected override void packMsgBody()
            {
                packField(wServerID);
                packField(byLevelFlag);
                packField(byUserData);
                packField(dwUserData0);
                packField(nnRuleId);
                packField(bBoxSn);
                packField(bUserData22);
                packField(wUserData23);
            }
        }

        /// <summary>
        /// The game server's information with the room's table count, a gold game as the server list
        /// flags it; the tax, fee and money-name fields stay 0.
        /// </summary>
        private class TableCountAnswer : WPServer_Hall_ServerInfo21
        {
            public TableCountAnswer(int tables)
            {
                iMaxRooms = (short)tables;
                wFlagId = 2;
            }

            protected override void packMsgBody()
            {
                packField(iMaxWatchers);
                packField(iMaxRooms);
                packField(fTaxRate);
                packField(byTaxMethod);
                packField(bHasTreasureBox);
                packField(fBonusRate);
                packField(iRoundGameFee);
                packField(sOnlineTimeFee);
                packField(iLowRoundLimitTime);
                packField(fGameFeePerSecond);
                packField(sLowLimitOnlineTime);
                packField(byGameFeeMethod);
                packField(byRuleId);
                packField(wFlagId);
                packField(new byte[7]);
                packField(new byte[7]);
                packField(fMoneyRate);
                packField(wPortion);
                packField(dwFlagIdEx);
                packField(dGSTime);
            }
        }

        /// <summary>
        /// The chairs of each table: as many players as chairs, all needed to start.
        /// </summary>
        private class ChairCountAnswer : WPServer_Hal_ServerInfoEX
        {
            public ChairCountAnswer(int chairs)
            {
                iMaxUsers = chairs;
                iMinUsers = chairs;
                iMaxForce = chairs;
            }

            protected override void packMsgBody()
            {
                packField(byLowQueneUsersLimit);
                packField(strMoneyName2);
                packField(wDBPort);
                packField(iMaxUsers);
                packField(iMinUsers);
                packField(iMaxWatchers);
                packField(iMaxForce);
                packField(bForceEqu);
            }
        }

        /// <summary>
        /// The players seated in the room, one WPServer_Hall_UserData22_Node after another.
        /// </summary>
        private class TableUsersAnswer : WPServer_Hall_UserData22
        {
            public TableUsersAnswer(List<WPServer_Hall_UserData22_Node> users)
            {
                foreach (WPServer_Hall_UserData22_Node user in users.Take(dataInfo.Length / WPServer_Hall_UserData22_Node._SIZE))
                {
                    user.ToBytes().CopyTo(dataInfo, bSize * WPServer_Hall_UserData22_Node._SIZE);
                    bSize++;
                }
            }

            protected override void packMsgBody()
            {
                packField(bSize);
                packField(dataInfo);
            }
        }

        /// <summary>
        /// A seated player: his id, head, money, table, chair and nick name.
        /// </summary>
        private class TableUserAnswer : WPServer_Hall_UserData22_Node
        {
            public TableUserAnswer(HallAccount account, byte table, byte chair)
            {
                _userID = account.UserId;
                eMoney = account.Money;
                roomID = table;
                roomStation = chair;
                byte[] name = Utils.Utf8StringToUtf8Bytes(account.NickName);
                System.Array.Copy(name, strName, System.Math.Min(name.Length, strName.Length - 1));
            }

            protected override void packMsgBody()
            {
                packField(_userID);
                packField(dwRight);
                packField(userLogo);
                packField(bState);
                packField(lTotal);
                packField(lWin);
                packField(lLose);
                packField(bRunAway);
                packField(bCut);
                packField(btUserType);
                packField(wSuitPropID);
                packField(eMoney);
                packField(lScores);
                packField(roomID);
                packField(roomStation);
                packField(bSex);
                packField(wSort);
                packField(dwBeginExperience);
                packField(byDegree);
                packField(wThisExperience);
                packField(wCurrExperience);
                packField(iCharms);
                packField(iReliveTime);
                packField(bBeautifulUid);
                packField(byReserved);
                packField(strName);
            }
        }
    }
}
