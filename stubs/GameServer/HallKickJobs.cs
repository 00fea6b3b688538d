// Stand-in for the game's hall server: a VIP player asking another player to leave his table
// (WPServer_Hall_KickUser, (4,71)). The kicker's VIP grade must be above the target's, both must
// sit at the same table of the kicker's room and no game may be in play there. The target then
// leaves his seat: a table of the room's game hears him leave, he hears that a VIP player sent
// him away (the hint (4,50) with HTEX_KICKOUTTABLE_BYVIP) and the other players in the room hear
// that he left (4,54). A refused kick is not answered.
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
        private const string KICKED_TEXT = "您已被VIP玩家请离了桌子";

        /// <summary>
        /// User id to the grade (1 to 8) of the account's active VIP.
        /// </summary>
        private readonly Dictionary<uint, byte> mVipGrades = new Dictionary<uint, byte>();

        /// <summary>
        /// Makes the account a VIP of the grade, active; grade 0 takes the VIP away.
        /// </summary>
        public void SetVip(uint userId, byte grade)
        {
            lock (mVipGrades)
            {
                mVipGrades[userId] = grade;
            }
        }

        private byte vipGrade(uint userId)
        {
            lock (mVipGrades)
            {
                byte grade;
                return mVipGrades.TryGetValue(userId, out grade) ? grade : (byte)0;
            }
        }

        /// <summary>
        /// The login's user data with the account's VIP: the user type of its grade and the new
        /// VIP, active.
        /// </summary>
        private UserDataAnswer withVip(UserDataAnswer answer, HallAccount account)
        {
            byte grade = vipGrade(account.UserId);
            if (grade > 0)
            {
                answer.bType = (byte)(grade + 6 - 1);
                answer.bNewVIP = 1;
                answer.bNewVIPActive = 1;
            }
            return answer;
        }

        /// <summary>
        /// Answers the kick request and returns true; false for any other frame.
        /// </summary>
        private bool handleKickUser(NetworkStream stream, HallAccount account, byte idMain, byte idSub, byte[] body)
        {
            if (!isRequest<WPServer_Hall_KickUser>(idMain, idSub))
            {
                return false;
            }
            uint target = BitConverter.ToUInt32(body, 0);
            HallRoom room;
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                room = state.Room;
            }
            byte table;
            byte chair;
            byte targetTable;
            byte targetChair;
            bool kicked = room != null && target != account.UserId && vipGrade(account.UserId) > vipGrade(target)
                && room.SeatOf(account.UserId, out table, out chair) && room.SeatOf(target, out targetTable, out targetChair)
                && targetTable == table && !room.PlayingTables().Contains(table);
            log("kick {0} by {1}: {2}", target, account.UserId, kicked);
            if (!kicked)
            {
                return true;
            }

            List<KeyValuePair<NetworkStream, HallAccount>> sessions;
            lock (mSessions)
            {
                sessions = mSessions.ToList();
            }
            sessions = sessions.Where(s => HallStateOf(s.Value.UserId).Room == room).ToList();
            NetworkStream targetStream = sessions.Where(s => s.Value.UserId == target).Select(s => s.Key).FirstOrDefault();
            HallAccount targetAccount = accountOf(target);
            IGameTable game;
            if (targetAccount != null && Tables.TryGetValue(room.GameId, out game))
            {
                game.Handle(this, targetStream, targetAccount, room, Msg.WPMain, Msg.WPServer_RoomLeft, new byte[0]);
            }
            room.Leave(target);
            foreach (KeyValuePair<NetworkStream, HallAccount> session in sessions)
            {
                try
                {
                    if (session.Key == targetStream)
                    {
                        sendAnswer(session.Key, new HintMsgExAnswer((ushort)EM_HTEX_OP.HTEX_KICKOUTTABLE_BYVIP, 0, 0, 0, 0, KICKED_TEXT));
                    }
                    else
                    {
                        sendAnswer(session.Key, new UserLeftRoomAnswer(target));
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
                {
                    // A connection that has gone hears nothing.
                }
            }
            return true;
        }

        private class UserLeftRoomAnswer : WP_WPServer_UserLeftRoom
        {
            public UserLeftRoomAnswer(uint userId)
            {
                _userID = userId;
            }

            protected override void packMsgBody()
            {
                packField(_userID);
            }
        }
    }
}
