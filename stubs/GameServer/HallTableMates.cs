// Stand-in for the game's hall server: the players at one table hear of each other. A player
// who comes in at a chair hears, after his own come-in, each player already seated at that
// table (his user data (4,40) and his come-in (4,94)) and then the table's other players as one
// list (4,93), which the client keeps for the table it goes to; those of them on line in the
// room hear the newcomer's user data and come-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        /// <summary>
        /// The account has come in at the table and chair of the room: he and the others seated at
        /// that table hear of each other.
        /// </summary>
        private void sendTableMates(NetworkStream stream, HallAccount account, HallRoom room, int table, byte chair)
        {
            List<KeyValuePair<NetworkStream, HallAccount>> sessions;
            lock (mSessions)
            {
                sessions = mSessions.Where(s => s.Key != stream).ToList();
            }
            List<ST_Simple_TableUser_EX> mates = new List<ST_Simple_TableUser_EX>();
            foreach (KeyValuePair<int, uint> seat in room.SeatedUsers())
            {
                HallAccount mate = accountOf(seat.Value);
                if (seat.Key / room.Chairs + 1 != table || mate == null || mate.UserId == account.UserId)
                {
                    continue;
                }
                byte mateChair = (byte)(seat.Key % room.Chairs + 1);
                sendTableMate(stream, mate, table, mateChair);
                mates.Add(new TableMateAnswer(mate, mateChair, logoOf(mate)));
                foreach (KeyValuePair<NetworkStream, HallAccount> session in sessions.Where(s => s.Value.UserId == mate.UserId && HallStateOf(mate.UserId).Room == room))
                {
                    try
                    {
                        sendTableMate(session.Key, account, table, chair);
                    }
                    catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
                    {
                        // A connection that has gone hears nothing.
                    }
                }
            }
            sendAnswer(stream, new TableMatesAnswer(mates));
        }

        /// <summary>
        /// The user data and the come-in of the player seated at the table and chair, with the
        /// user type of his VIP grade.
        /// </summary>
        private void sendTableMate(NetworkStream stream, HallAccount mate, int table, byte chair)
        {
            TableUserAnswer user = new TableUserAnswer(mate, (byte)table, chair);
            byte grade = vipGrade(mate.UserId);
            if (grade > 0)
            {
                user.btUserType = (byte)(grade + 6 - 1);
            }
            sendAnswer(stream, new TableUsersAnswer(new List<WPServer_Hall_UserData22_Node> { user }));
            sendAnswer(stream, new UserComeInRoomAnswer(mate, (ushort)table, chair, logoOf(mate)));
        }

        /// <summary>
        /// The other players at the table, one ST_Simple_TableUser_EX after another.
        /// </summary>
        private class TableMatesAnswer : WP_MSG_ID_TableUser_EX
        {
            public TableMatesAnswer(List<ST_Simple_TableUser_EX> users)
            {
                foreach (ST_Simple_TableUser_EX user in users.Take(listInfo.Length / ST_Simple_TableUser_EX._SIZE))
                {
                    user.ToBytes().CopyTo(listInfo, wUserNum * ST_Simple_TableUser_EX._SIZE);
                    wUserNum++;
                }
            }

            protected override void packMsgBody()
            {
                packField(wUserNum);
                packField(listInfo);
            }
        }

        /// <summary>
        /// A player at the table: his id, chair, money, head and nick name.
        /// </summary>
        private class TableMateAnswer : ST_Simple_TableUser_EX
        {
            private readonly byte[] mNickName = new byte[49];

            public TableMateAnswer(HallAccount account, byte chair, short logo)
            {
                userID = account.UserId;
                byRoomStation = chair;
                Money = account.Money;
                HeadIndex = logo;
                byte[] name = Utils.Utf8StringToUtf8Bytes(account.NickName);
                Array.Copy(name, mNickName, Math.Min(name.Length, mNickName.Length - 1));
            }

            protected override void packMsgBody()
            {
                packField(userID);
                packField(byRoomStation);
                packField(byStates);
                packField(bSex);
                packField(bRunAway);
                packField(bCut);
                packField(Money);
                packField(iScore);
                packField(dwWinNum);
                packField(dwLoseNum);
                packField(dwTotalNum);
                packField(i64Honour);
                packField((int)PlayerStatus);
                packField(iUserData1);
                packField(HeadIndex);
                packField(0u);
                packField(mNickName);
            }
        }
    }
}
